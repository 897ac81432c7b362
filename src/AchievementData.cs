/*
 * Plain record pairing an achievement table id with its difficulty level.
 */
using Newtonsoft.Json;

public class AchievementData
{
    public int AchievementGUID;  //成就表的Id
    public int AchievementLevel;//成就难度
}
