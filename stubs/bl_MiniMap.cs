// Small working replacement for the bl_MiniMap Asset Store package (own code, written from its
// callers): the minimap and the markers of the objects on it. Drawing them is the renderer's, so
// a marker here is a plain object under the minimap.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
}

public class bl_MiniMapItem : MonoBehaviour
{
    private GameObject marker;

    void Start()
    {
        bl_MiniMap miniMap = (bl_MiniMap)FindObjectOfType(typeof(bl_MiniMap));
        if (miniMap == null) { return; }
        marker = new GameObject("Marker " + name);
        marker.transform.SetParent(miniMap.transform);
    }

    public void DestroyItem(bool immediate)
    {
        if (marker != null) { Destroy(marker); }
        Destroy(this);
    }
}
