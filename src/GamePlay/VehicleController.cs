/*
 * A vehicle component holding one public flag, isCanUse, true by default.
 */
using UnityEngine;

public class VehicleController : MonoBehaviour
{
    public bool isCanUse = true;
}
