/*
 * Mutable record of three public strings, each null until assigned.
 */
using UnityEngine;

public class VenueEntity
{
    public string name;
    public string location;
    public string timezone;
}
