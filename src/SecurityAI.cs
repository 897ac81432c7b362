/*
 * Holds the SecurityCtrl it was built with and nothing else.
 */
using UnityEngine;

public class SecurityAI
{
    public SecurityCtrl CurrRoleCtrl { get; set; }
}
