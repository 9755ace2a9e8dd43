/*
 * Hands the share button to CommonScript.ShareMessage; registers itself as Instance on Awake.
 */
using UnityEngine;

public class ShareUIController : MonoBehaviour
{
    public static ShareUIController Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Share()
    {
        CommonScript.Instance.ShareMessage();
    }
}
