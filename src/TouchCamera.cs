/*
 * Pans, zooms and twists an orthographic camera with touches. One finger moves the camera by its
 * screen delta converted to world units; two fingers rotate by the change in their angle, scale
 * orthographicSize by the change in their spacing, and shift the view so the point under the old
 * midpoint ends under the new one. oldTouchPositions keeps last frame's fingers, a null second
 * slot marking one-finger mode, and moving between none, one and two fingers only resets these
 * references, so a new gesture starts without a jump.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour {
    private Vector2?[] oldTouchPositions = { null, null };
    private Vector2 oldTouchVector;
    private float oldTouchDistance;

    void Update() {
        if (Input.touchCount == 0) {
            oldTouchPositions[0] = null;
            oldTouchPositions[1] = null;
        } else if (Input.touchCount == 1) {
            if (oldTouchPositions[0] == null ||
                oldTouchPositions[1] != null) {

                oldTouchPositions[0] = Input.GetTouch(0).position;
                oldTouchPositions[1] = null;
            } else {
                Vector2 newTouchPosition = Input.GetTouch(0).position;
                // orthographicSize is half the view height, so a pixel spans 2*size/pixelHeight
                // world units: size 5 at 1000 pixels gives 0.01, and a 100-pixel drag moves the
                // camera 1 unit opposite the finger.
                transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] - newTouchPosition) * GetComponent<Camera>().orthographicSize / GetComponent<Camera>().pixelHeight * 2f));
                oldTouchPositions[0] = newTouchPosition;
            }
        } else {
            // With more than two touches, only the first two are used.
            if (oldTouchPositions[1] == null) {
                oldTouchPositions[0] = Input.GetTouch(0).position;
                oldTouchPositions[1] = Input.GetTouch(1).position;
                oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
                oldTouchDistance = oldTouchVector.magnitude;
            } else {
                Vector2 screen = new Vector2(GetComponent<Camera>().pixelWidth, GetComponent<Camera>().pixelHeight);

                Vector2[] newTouchPositions = {
                    Input.GetTouch(0).position,
                    Input.GetTouch(1).position
                };
                Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
                float newTouchDistance = newTouchVector.magnitude;

                transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] + oldTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));
                // The cross product over both lengths is the sine of the turn between the finger
                // vectors; Clamp keeps rounding inside Asin's range, and the radians are converted
                // to degrees.
                transform.localRotation *= Quaternion.Euler(0, 0, Mathf.Asin(Mathf.Clamp((oldTouchVector.y * newTouchVector.x - oldTouchVector.x * newTouchVector.y) / oldTouchDistance / newTouchDistance, -1, 1)) / Mathf.Deg2Rad);
                // Fingers spreading to twice their old distance halve the size, zooming in.
                GetComponent<Camera>().orthographicSize *= oldTouchDistance / newTouchDistance;
                transform.position -= transform.TransformDirection((Vector3)((newTouchPositions[0] + newTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));

                oldTouchPositions[0] = newTouchPositions[0];
                oldTouchPositions[1] = newTouchPositions[1];
                oldTouchVector = newTouchVector;
                oldTouchDistance = newTouchDistance;
            }
        }
    }
}
