/*
 * Public PlayerStats fields, two lists and two single entries, all null until assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class Tournamentstats
{
    public List<PlayerStats> mostRunsList;
    public PlayerStats maxFours;
    public PlayerStats maxSixes;
    public List<PlayerStats> mostWicketsList;

}
