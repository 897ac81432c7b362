/*
 * Serializable record of a position as three floats, plus a power index.
 */
using UnityEngine;
using Newtonsoft.Json;
using System;

[Serializable]
public class PowerData
{
    public float x;
    public float y;
    public float z;
    public int PowerIndex;
}
