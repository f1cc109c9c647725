/*
 * Keeps an object each frame at a point 0.5 units from its target toward the player, plus an
 * offset, turned around the vertical axis to face the player. OnEnable finds the object tagged
 * "Player" and places it right away.
 */
using UnityEngine;

public class Follow3D : MonoBehaviour
{
    public Transform attachedTo;
    public Vector3 offset;
    public Vector3 rot;
    public Transform player;

    public bool dontRotate;

    public void OnEnable()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        Update();
    }

    public void Update()
    {
        updatePosition3D();
    }

    private void updatePosition3D()
    {

        if (attachedTo == null) return;

        // MoveTowards moves at most 0.5 units. With the target at (0,0,0) and the player at
        // (0,0,10), the result is (0,0,0.5) plus offset.
        transform.position = Vector3.MoveTowards(attachedTo.position, player.position, 0.5f) + offset;

        var direction = player.position - transform.position;
        // Dropping the height difference turns the object only around the vertical axis.
        direction.y = 0;

        if(!dontRotate)
            transform.rotation = Quaternion.LookRotation(direction);
    }

    /// <summary>
    /// Sets the position and a fixed rotation from rot once, without changing attachedTo.
    /// </summary>
    public void AttachTo(Transform t)
    {
        transform.position = t.position + offset;
        transform.rotation = Quaternion.Euler(rot);
    }

    public void Stop()
    {
        attachedTo = null;
    }
}
