/*
 * Record linking a quest key and string value to a game event.
 */
using Newtonsoft.Json;

public class QuestData
{
    public string value;
    public string questKey;
    public gameEvent eventKey;
}
