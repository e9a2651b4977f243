/*
 * Stand-in for the game's own classes: the local player's GorillaTagger and its rig, whose hand-tap
 * sound prints instead of playing.
 */
using System;

public class GorillaTagger
{
    public static GorillaTagger Instance = new GorillaTagger();
    public VRRig offlineVRRig = new VRRig();
}

public class VRRig
{
    public void PlayHandTapLocal(int soundIndex, bool isLeftHand, float tapVolume)
    {
        Console.WriteLine($"Hand tap sound {soundIndex} played at volume {tapVolume}");
    }
}
