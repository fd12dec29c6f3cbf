/*
 * Kills a living player who enters unless acceleration time remains or a jump is in progress.
 */
using UnityEngine;

public class JumpTrigger : MonoBehaviour {

	void OnTriggerEnter()
	{
		if(Player.self.m_playerState == PlayerState.dead)
		{
			return;
		}

		if(Player.self.accelerationLastTime > 0f || Player.self.doingJump)
		{
			return;
		}
		
		Player.self.Dead(true);
	}
}
