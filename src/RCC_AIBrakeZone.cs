using UnityEngine;

////	AI BRAKE ZONE CORE SCRIPT

[AddComponentMenu("ValvoLor Games/Realistic Car Controller/AI/Brake Zone")]
public class RCC_AIBrakeZone : MonoBehaviour {

    /// <summary>
    /// Data only. A serialized inspector value overrides the default of 50.
    /// </summary>
    public float targetSpeed = 50f;

}
