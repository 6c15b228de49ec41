/*
 * Forwards Unity's 3D and 2D trigger and collision messages to delegate fields that Lua code can
 * assign. The XLua attributes expose the class to Lua and mark the four delegate types so Lua
 * functions can be bound to them. Each message handler calls its matching field only when it is
 * set, so an event left unassigned is ignored.
 */
using UnityEngine;
using XLua;


[LuaCallCSharp]
public class CollisionCom : MonoBehaviour
{

    /// <summary>
    /// Trigger delegates receive the other collider; collision delegates receive the Collision or
    /// Collision2D data that Unity passes in.
    /// </summary>
    [CSharpCallLua]
    public delegate void TriggerDelegate(Collider other);

    [CSharpCallLua]
    public delegate void TriggerDelegate2D(Collider2D other);

    [CSharpCallLua]
    public delegate void CollisionDelegate(Collision collisionInfo);

    [CSharpCallLua]
    public delegate void CollisionDelegate2D(Collision2D collisionInfo);

    /// <summary>
    /// Set from Lua, one field per message and named after it; null means the message is not
    /// handled.
    /// </summary>
    public TriggerDelegate triggerEnter;
    public TriggerDelegate triggerExit;
    public TriggerDelegate triggerStay;

    public CollisionDelegate collisionEnter;
    public CollisionDelegate collisionExit;
    public CollisionDelegate collisionStay;

    public TriggerDelegate2D triggerEnter2D;
    public TriggerDelegate2D triggerExit2D;
    public TriggerDelegate2D triggerStay2D;

    public CollisionDelegate2D collisionEnter2D;
    public CollisionDelegate2D collisionExit2D;
    public CollisionDelegate2D collisionStay2D;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("CollisionComStart");
    }
    /// <summary>
    /// Calling a null delegate throws, so each handler checks its field first; the same pattern
    /// repeats for every message below.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (triggerEnter2D != null)
        {
            triggerEnter2D(other);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (triggerEnter != null)
        {
            triggerEnter(other);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (triggerExit2D != null)
        {
            triggerExit2D(other);
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (triggerExit != null)
        {
            triggerExit(other);
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (triggerStay2D != null)
        {
            triggerStay2D(other);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (triggerStay != null)
        {
            triggerStay(other);
        }
    }

    void OnCollisionEnter2D(Collision2D collisionInfo)
    {
        if (collisionEnter2D != null)
        {
            collisionEnter2D(collisionInfo);
        }
    }

    void OnCollisionEnter(Collision collisionInfo)
    {
        if (collisionEnter != null)
        {
            collisionEnter(collisionInfo);
        }
    }

    void OnCollisionExit2D(Collision2D collisionInfo)
    {
        if (collisionExit2D != null)
        {
            collisionExit2D(collisionInfo);
        }
    }

    void OnCollisionExit(Collision collisionInfo)
    {
        if (collisionExit != null)
        {
            collisionExit(collisionInfo);
        }
    }

    void OnCollisionStay2D(Collision2D collisionInfo)
    {
        if (collisionStay2D != null)
        {
            collisionStay2D(collisionInfo);
        }
    }

    /// <summary>
    /// Stay messages arrive on each physics step while contact lasts, so a Lua handler bound here
    /// runs often.
    /// </summary>
    void OnCollisionStay(Collision collisionInfo)
    {
        if (collisionStay != null)
        {
            collisionStay(collisionInfo);
        }
    }
}
