/*
 * Hides its own object and all of its children when clicked.
 */
using UnityEngine;

public class HelpPaper : MonoBehaviour
{
    void OnClick()
    {
        gameObject.SetActiveRecursively(false);
    }
}
