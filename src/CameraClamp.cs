/*
 * Once on wake, scales the camera's orthographic size by 2.05 divided by its current aspect.
 */
using UnityEngine;

public class CameraClamp : MonoBehaviour {

    public float orthographicSize;
    public new Camera camera;
    float defaultAspect;

    void Awake()
    {
        defaultAspect = 2.05f;
        // With aspect 1.5, a size of 5 becomes 5 × 2.05 / 1.5 ≈ 6.83.
        camera.orthographicSize = camera.orthographicSize * defaultAspect / camera.aspect;
    }

    void Start()
    {


    }

    void Update()
    {
        

    }
}
