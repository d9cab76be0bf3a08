/*
 * Counts points: Awake publishes the instance, and updatepoints adds one and writes the total to
 * Tpoints.
 */
using TMPro;
using UnityEngine;

public class GameEngine : MonoBehaviour
{
    public static GameEngine singleton;
    public TextMeshPro Tpoints;
    int points;

    private void Awake()
    {
        singleton = this;
    }

    public void updatepoints()
    {
        Tpoints.SetText((++points).ToString());
    }
}
