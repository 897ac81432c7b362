/*
 * Config row for the achievements table. CsvReaderByString fills these public fields by matching
 * column names, and id keys the row in dataDic.
 */
using UnityEngine;

public class achievements : GameConfigDataBase
{
    public int id;
    public int guid;
    public int guidNum;
    public string acNameTemp;
    public string acDesbTemp;
    public int acName;
    public int acDes;
    public int acType;
    public double acCostCount;
    public int rewType;
    public double rewCount;
    public string rewIcon;

    protected override string getFilePath()
    {
        // Table name: the Resources file this config loads from.
        return "achievements";
    }

}
