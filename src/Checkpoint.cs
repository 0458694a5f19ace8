/*
 * A trigger in a chain of checkpoints. When the player's car drives through, it adds one to the
 * active CheckpointMain's count, hides itself and turns on the next marker, plus a second one when
 * race3 is set. Because each trigger switches on the next, checkpoints can only be passed in
 * order.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour
{
    CheckpointMain checkpointMain;
    public GameObject araba;
    public GameObject arabaai;
    public GameObject finish;
    public GameObject Checkpoint1;
    public GameObject Checkpoint2;
    public GameObject NextMarker;
    public GameObject NextMarker2;
    public bool race3 = false;

    
    void Start()
    {
        // Whichever checkpoint set is active decides which counter this trigger advances. If
        // neither is active, checkpointMain stays null.
        if(Checkpoint1.activeSelf ==true){
            checkpointMain = Checkpoint1.GetComponent<CheckpointMain>();
        }else if(Checkpoint2.activeSelf ==true){
            checkpointMain = Checkpoint2.GetComponent<CheckpointMain>();
        }
    }

    

    private void OnTriggerEnter(Collider other) {

        

        // Only the MeshCollider on araba counts, and any other collider passes without effect. If
        // Start found neither checkpoint set active, checkpointMain is null and the call below
        // throws.
        if(other == araba.GetComponent<MeshCollider>())
        {
            checkpointMain.checkPointArttır();
            gameObject.SetActive(false);
            NextMarker.SetActive(true);

            if(race3 ==true){
                NextMarker2.SetActive(true);
            }
        }       
    }
}
