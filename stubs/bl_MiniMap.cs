// Small working replacement for the bl_MiniMap Asset Store package (own code, written from its
// callers): the minimap and the items on it. Drawing them is the renderer's; the host's `show`
// prints the enabled minimap and each enabled item as its marker.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
}

public class bl_MiniMapItem : MonoBehaviour
{
    public void DestroyItem(bool immediate)
    {
        Destroy(this);
    }
}
