/*
 * Declares GameRules with no members, and TxtNBool, which pairs a message with a flag.
 */
using UnityEngine;

public class GameRules
{
}

public class TxtNBool
{
    public string msg;
    public bool boolean;

}
