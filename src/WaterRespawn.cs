/*
 * Sends the active vehicle to its nearest respawn cube whenever any collider enters.
 */
using UnityEngine;

public class WaterRespawn : MonoBehaviour
{
    public RespawnSystem _RespawnSystem;
    private void OnTriggerEnter(Collider other)
    {
        _RespawnSystem.WaterRespawn();
    }
}
