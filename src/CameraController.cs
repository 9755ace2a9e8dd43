using UnityEngine;

public class CameraController : MonoBehaviour
{
    internal static Vector3 CamStratPos;

    void Start()
    {
        CamStratPos = transform.position;
    }

    void LateUpdate()
    {
        float height = GameManager.Instance.Player.transform.position.y - PlayerController.PlayerStartPos.y;
        transform.position = new Vector3(CamStratPos.x, CamStratPos.y + height, CamStratPos.z);
    }
}
