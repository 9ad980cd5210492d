/*
 * Container scene whose deallocScene drops children, update listening and itself.
 */
using UnityEngine;

public class CRScene: FContainer
{
    public void deallocScene()
    {
        RemoveAllChildren();
        RemoveListenForUpdate();
        RemoveFromContainer();
    }
}
