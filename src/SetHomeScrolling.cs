/*
 * HomeContentController resizes this component's RectTransform and calls SetContentScrolling on
 * it.
 */
using UnityEngine;

public class SetHomeScrolling : MonoBehaviour
{
    internal void SetContentScrolling()
    {

    }
}
