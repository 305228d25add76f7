using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    // On a mouse click this object moves to the target's position
    // and is passed on as the new target.

    public class PlaceTargetWithMouse : MonoBehaviour
    {
        /// <summary>
        /// Object whose SetTarget receives this transform after a click; may be left empty.
        /// </summary>
        public GameObject setTargetOn;
        public GameObject target;
        public float surfaceOffset = 1.5f;


        // Update is called once per frame
        private void Update()
        {
            // Acts only on the frame the left button goes down, not while it is held.
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            transform.position = target.transform.position;

            if (setTargetOn != null)
            {
                // SendMessage needs a SetTarget receiver on setTargetOn, otherwise Unity logs an
                // error.
                setTargetOn.SendMessage("SetTarget", transform);
            }
        }
    }
}
