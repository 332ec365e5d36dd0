/*
 * Mutable news record of four public strings, each null until assigned.
 */
using UnityEngine;

public class ViewNewsEntity
{
    public string headline;
    public string summary;
    public string image_url;
    public string url;
}
