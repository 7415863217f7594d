/*
 * Lets a touch grab an object on touchInputMask and slide it sideways, keeping its height and
 * depth and holding it between the camera's left and right view edges. Nothing moves while the
 * game is paused.
 */
using UnityEngine;

public class TouchDrag : MonoBehaviour {

    public LayerMask touchInputMask;

    public GameObject gameObjectTodrag;

    public Vector3 GOcenter;
    private RaycastHit hit;
    public Vector3 touchPosition;
    public Vector3 offset;
    public Vector3 newGOCenter;

    public bool draggingMode;

    public float leftBorder;
    public float rightBorder;

    void Start()
    {
        // Computed once from the viewport edges, so the borders do not follow later camera moves.
        leftBorder = Camera.main.ViewportToWorldPoint(new Vector3(0f, 0)).x;
        rightBorder = Camera.main.ViewportToWorldPoint(new Vector3(1f, 0)).x;
    }

    // Update is called once per frame
    void Update()
    {
        if (GameManager.Instance.Paused == false)
        {

            foreach (Touch touch in Input.touches)
            {
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        {
                            Ray ray = Camera.main.ScreenPointToRay(touch.position);

                            // A sphere cast of radius 0.3 makes small targets easier to hit than a
                            // thin ray.
                            if (Physics.SphereCast(ray, 0.3f, out hit, 1000, touchInputMask))
                            {

                                gameObjectTodrag = hit.collider.gameObject;
                                GOcenter = gameObjectTodrag.transform.position;

                                touchPosition = Camera.main.ScreenToWorldPoint(touch.position);

                                // Keeps the grab point under the finger. Example: an object at x 2
                                // touched at 2.5 gives an offset of 0.5, so a finger at 3.5 puts
                                // the object at 3.
                                offset = touchPosition - GOcenter;

                                draggingMode = true;
                            }


                        }
                        break;

                    case TouchPhase.Moved:
                        {
                            // All touches share one drag state, so the latest grab decides which
                            // object moves.
                            if (draggingMode == true)
                            {
                                touchPosition = Camera.main.ScreenToWorldPoint(touch.position);
                                newGOCenter = touchPosition - offset;

                                // Only x follows the finger, while y and z stay at their values
                                // from when the touch began.
                                gameObjectTodrag.transform.position = new Vector3(newGOCenter.x, GOcenter.y, GOcenter.z);
                                gameObjectTodrag.transform.position = new Vector3(Mathf.Clamp(gameObjectTodrag.transform.position.x, leftBorder, rightBorder), gameObjectTodrag.transform.position.y, gameObjectTodrag.transform.position.z);
                            }
                        }
                        break;

                    case TouchPhase.Ended:
                        {
                            // Any ending touch stops the drag.
                            draggingMode = false;
                        }
                        break;
                }


                
            }
        }        
    }
}
