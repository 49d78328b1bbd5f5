using UnityEngine;

namespace TCG
{
    /// <summary>
    /// A view's responder to one data field; called at bind time and on every set of the field.
    /// </summary>
    public delegate void ViewHandlerDelegate<T>(ViewHandlerArgs<T> args) where T : Component;
}
