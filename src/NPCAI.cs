/*
 * Holds the NPCCtrl it was built with; DoAI returns without acting.
 */
using UnityEngine;

public class NPCAI
{
    public NPCCtrl CurrRoleCtrl { get; set; }
    public NPCAI(NPCCtrl CurrRoleCtrl)
    {
        this.CurrRoleCtrl = CurrRoleCtrl;
    }

    public void DoAI()
    {
        if (CurrRoleCtrl == null)
        {
            return;
        }
 
    }
    
}
