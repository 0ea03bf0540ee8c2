using UnityEngine;

// The garage's stunt window (widget StuntPanel); the garage hands it its new-stunt flag.
public class GarageStuntManager : milaTor.Widget.Widget
{
    public GameObject newStuntUnlock;
}
