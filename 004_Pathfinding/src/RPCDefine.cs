/*
 * Holds the string constant that names the fight-start RPC.
 */
using UnityEngine;

public class RPCDefine
{
    public const string RPC_FIGHT_START = "RPC_FightStart";
}
