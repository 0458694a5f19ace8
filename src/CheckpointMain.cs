/*
 * Holds one race's checkpoint counter. Checkpoint triggers raise it, LapTimer resets it, and lap
 * is derived from it.
 */
using UnityEngine;

public class CheckpointMain : MonoBehaviour
{
   public int checkpointcount;
   public float lap; 
   public int checkpointammount;
    
    
    void Update()
    {
        // lap changes only on whole multiples. With checkpointammount 5, a count of 5 gives lap 1,
        // and counts 6 to 9 leave lap at 1.
        if(checkpointcount % checkpointammount == 0)
        {
             
            lap = checkpointcount/checkpointammount;
        }
    }

   public int checkpoint()
   {
       return checkpointcount;
   }

   public void checkPointArttır()
   {
       checkpointcount ++;
   }

    public int ReturnCheckpointAmmount(){

        return checkpointammount;
    }
  

   public void ResetCheckPointCount()
   {
       checkpointcount = 0 ;
   }

}
