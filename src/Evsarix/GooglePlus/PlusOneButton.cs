/*
 * Typed handle for a native +1 button view, identified by the object id that the bridge supplies
 * and that is passed to NativeUIView.
 */
using UnityEngine;

namespace Evsarix.GooglePlus
{
    public class PlusOneButton : NativeUIView
    {
        public PlusOneButton(string ObjectId) : base(ObjectId) { }
    }
}
