/*
 * Serializable boss save record: state, type, position and floor.
 */
using System;

[Serializable]
public class DBoss
{
    public int State;
    public int Type;
    public float PostX;
    public float PostY;
    public float PostZ;
    public int floor;

    public DBoss()
    {

    }
}
