/*
 * Base for buttons that call a named method on CallbackObject; subclasses fill Callback.
 */
using UnityEngine;

public abstract class CallbackButton : MonoBehaviour
{
    public GameObject CallbackObject;
    public string CallbackMethod;
    protected Callback Callback;
}
