/*
 * In the editor, draws each listed brake zone as a translucent red box sized to its BoxCollider.
 */
using UnityEngine;
using System.Collections.Generic;

////	BRAKE ZONES GIZMO MANAGER
[AddComponentMenu("ValvoLor Games/Realistic Car Controller/AI/Brake Zones Container")]
public class RCC_AIBrakeZonesContainer : MonoBehaviour {

    public List<Transform> brakeZones = new List<Transform>();

    private void OnDrawGizmos()
    {

        for (int i = 0; i < brakeZones.Count; i++)
        {
            // The matrix applies the zone's position, rotation and scale, so drawing at local zero
            // lines the cube up with the zone.
            Gizmos.matrix = brakeZones[i].transform.localToWorldMatrix;
            Gizmos.color = new Color(1f, 0f, 0f, .25f);
            // Each listed transform needs a BoxCollider.
            Vector3 size = brakeZones[i].GetComponent<BoxCollider>().size;
            Gizmos.DrawCube(Vector3.zero, size);
        }

    }

}
