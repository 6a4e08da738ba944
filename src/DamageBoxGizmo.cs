using UnityEngine;
using ZendaRa;
#if UNITY_EDITOR
using UnityEditor.Callbacks;
using UnityEditor;

#endif
public class DamageBoxGizmo : MonoBehaviour
{
    BoxCollider2D boxCollider2D;
    CircleCollider2D circleCollider2D;
    bool isBoxCollider;
    Vector2 size;
    Vector2 offset;
    Vector3 beginPoint;
    Vector3 endPoint;

    public Color m_Color = Color.red;

    void OnEnable()
    {
        if (transform.HasComponent<BoxCollider2D>())
        {
            boxCollider2D = GetComponent<BoxCollider2D>();
            isBoxCollider = true;
        }
        else if (transform.HasComponent<CircleCollider2D>())
        {
            circleCollider2D = GetComponent<CircleCollider2D>();
            isBoxCollider = false;
        }
    }


    void OnDrawGizmos()
    {
        // Edit mode runs no OnEnable, so the collider is looked up here too.
        OnEnable();
        Matrix4x4 defauleMat = Gizmos.matrix;
        Gizmos.matrix = transform.localToWorldMatrix;
        Color defauleColor = Gizmos.color;
        Gizmos.color = m_Color;
        if (isBoxCollider)
        {
            size = boxCollider2D.size;
            offset = boxCollider2D.offset;
            beginPoint = new Vector3(offset.x - size.x / 2, offset.y - size.y / 2);
            endPoint = new Vector3(offset.x + size.x / 2, offset.y - size.y / 2);
            Gizmos.DrawLine(beginPoint, endPoint);
            beginPoint = new Vector3(offset.x + size.x / 2, offset.y - size.y / 2);
            endPoint = new Vector3(offset.x + size.x / 2, offset.y + size.y / 2);
            Gizmos.DrawLine(beginPoint, endPoint);
            beginPoint = new Vector3(offset.x + size.x / 2, offset.y + size.y / 2);
            endPoint = new Vector3(offset.x - size.x / 2, offset.y + size.y / 2);
            Gizmos.DrawLine(beginPoint, endPoint);
            beginPoint = new Vector3(offset.x - size.x / 2, offset.y + size.y / 2);
            endPoint = new Vector3(offset.x - size.x / 2, offset.y - size.y / 2);
            Gizmos.DrawLine(beginPoint, endPoint);
        }
        else if (circleCollider2D != null)
        {
            offset = circleCollider2D.offset;
            Gizmos.DrawSphere(offset, circleCollider2D.radius);
        }
        Gizmos.color = defauleColor;
        Gizmos.matrix = defauleMat;
    }
}
