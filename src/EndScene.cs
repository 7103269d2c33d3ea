/*
 * Returns to scene index 2 for as long as the Jump button is held.
 */
using UnityEngine;

public class EndScene : MonoBehaviour
{

    void Start()
    {

    }


    void Update()
    {
        if (Input.GetButton("Jump"))
            Application.LoadLevel(2);
    }
}
