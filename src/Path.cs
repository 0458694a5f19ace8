/*
 * Draws an editor gizmo loop through this object's child transforms in hierarchy order. The node
 * list is rebuilt on every draw, so moved or added children show at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path : MonoBehaviour
{
   List<Transform> nodes = new List<Transform>();
   public Color lineColor;

    private void OnDrawGizmos()
    {
        Gizmos.color = lineColor;

        Transform[] pathTransforms = GetComponentsInChildren<Transform>();
        nodes = new List<Transform>();

        for (int i = 0; i < pathTransforms.Length; i++)
        {
            // GetComponentsInChildren also returns this object's own transform, which is left out.
            if(pathTransforms[i] != transform)
            {
                nodes.Add(pathTransforms[i]);
            }
        }

        for (int i = 0; i < nodes.Count; i++)
        {
            Vector3 currentNode = nodes[i].position;
            Vector3 previousNode = Vector3.zero;

            if(i > 0)
            {
                previousNode = nodes[i - 1].position;
            }
            else if (i ==0 && nodes.Count > 1)
            {
                previousNode = nodes[nodes.Count - 1].position;
            }

            Gizmos.DrawLine(previousNode,currentNode);
            Gizmos.DrawWireSphere(currentNode, 0.3f);
        }
    }
}
