/*
 * Shows or hides its assigned activeLook object through SetActive.
 */
using UnityEngine;

public class TabHeader : MonoBehaviour
{
    public GameObject activeLook;

    public void setActive(bool active)
    {
        activeLook.SetActive(active);
    }
}
