/*
 * Holds fifteen public boolean flags, each pairing a name prefix with Easy, Medium or Hard, plus a
 * public integer whatDifficultyAmI; the class has no methods.
 */
using UnityEngine;

public class WhatLevelIsThis : MonoBehaviour
{
    public bool SEFEasy;
    public bool SEFMedium;
    public bool SEFHard;
    public bool VALDAVIOEasy;
    public bool VALDAVIOMedium;
    public bool VALDAVIOHard;
    public bool EHSEasy;
    public bool EHSMedium;
    public bool EHSHard;
    public bool LTEEasy;
    public bool LTEMedium;
    public bool LTEHard;
    public bool CTDEasy;
    public bool CTDMedium;
    public bool CTDHard;

    public int whatDifficultyAmI;
}
