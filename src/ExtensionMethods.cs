/*
 * Extension helpers that change a Transform's world position in place: each method copies
 * position, adjusts its components and assigns the copy back, because Vector3 is a value type.
 */
using UnityEngine;

static class ExtensionMethods
{

    public static void SetX(this Transform trans, float x)
    {
        trans.position = new Vector3(x, trans.position.y, trans.position.z);
    }

    public static void MoveBy(this Transform trans, float dx = 0, float dy = 0, float dz = 0)
    {
        Vector3 v = trans.position;
        v.x += dx;
        v.y += dy;
        v.z += dz;
        trans.position = v;
    }

    public static void MoveBy(this Transform trans, Vector3 dv)
    {
        Vector3 v = trans.position;
        v.x += dv.x;
        v.y += dv.y;
        v.z += dv.z;
        trans.position = v;
    }

    /// <summary>
    /// The Vector2 overload changes only x and y, so z stays as it was.
    /// </summary>
    public static void MoveBy(this Transform trans, Vector2 dv)
    {
        Vector3 v = trans.position;
        v.x += dv.x;
        v.y += dv.y;
        trans.position = v;
    }
}
