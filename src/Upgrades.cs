/*
 * Shares fire power (default 1) and coinC through a static instance set in Awake.
 */
using UnityEngine;

public class Upgrades : MonoBehaviour
{
    public static Upgrades singleton;
    public int firePw = 1, coinC;

    private void Awake()
    {
        singleton = this;
    }
}
