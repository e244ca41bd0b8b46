using UnityEngine;

public class GameManager : MonoBehaviour
{
    // The drop-off stop, set in the scene; inactive until the passengers are on board.
    public GameObject Drop_Stop;

    public void Set_Drop_Stop()
    {
        Drop_Stop.SetActive(true);
    }
}
