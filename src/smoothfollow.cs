using UnityEngine;

/// <summary>
/// Camera behind and above the target while the run is on; StartRun begins a run.
/// </summary>
public class smoothfollow : MonoBehaviour
{
    public static smoothfollow self;

    public Transform target;
    public float distance = 6f;
    public float height = 3f;
    public float damping = 5f;

    void Awake()
    {
        self = this;
    }

    void Update()
    {
        if (Player.self.m_playerState != PlayerState.normal)
            return;

        Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
        transform.position = Vector3.Lerp(transform.position, wanted, Time.deltaTime * damping);
        transform.rotation = target.rotation;
    }

    public void StartRun()
    {
        MapManager.self.StartInitRoads();
        Player.self.m_playerState = PlayerState.normal;
    }
}
