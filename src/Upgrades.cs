using UnityEngine;

public class Upgrades : MonoBehaviour
{
    public static Upgrades singleton;
    public int firePw = 1;
    public int coinC = 0;

    private void Awake()
    {
        singleton = this;
    }
}
