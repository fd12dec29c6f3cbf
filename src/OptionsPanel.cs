/*
 * Opens a fixed home web page through Application.OpenURL.
 */
using UnityEngine;

public class OptionsPanel : MonoBehaviour
{
    void OpenHomeWeb()
    {
        Application.OpenURL("http://home.studio.example");
    }
}
