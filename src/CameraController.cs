/*
 * Each LateUpdate keeps the camera's start x and z and raises its start y by the player's rise
 * above PlayerController.PlayerStartPos.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    internal static Vector3 CamStartPos;

    void Start()
    {
        CamStartPos = transform.position;
    }

    void LateUpdate()
    {
        float height = GameManager.Instance.Player.transform.position.y - PlayerController.PlayerStartPos.y;
        transform.position = new Vector3(CamStartPos.x, CamStartPos.y + height, CamStartPos.z);
    }
}
