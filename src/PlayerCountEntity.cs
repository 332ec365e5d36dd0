/*
 * Mutable holder of four integer player counts, each zero until assigned.
 */
using UnityEngine;

public class PlayerCountEntity
{
    public int allPlyrCount;
    public int foreignCount;
    public int indianCount;
    public int bcciUnder22Count;
}
