/*
 * Glides this object toward one of five fixed points, one per car, chosen by the static counter of
 * carselectionbuttons. Only x differs between the points; y heads to 75.66 and z to -124.
 */
using UnityEngine;


public class newpos : MonoBehaviour
{
    public float smooth;
    private Vector3 targetpos, targetpos1, targetpos2, targetpos3, targetpos4;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

        if (carselectionbuttons.counter == 0)
        {

            targetpos = new Vector3(-1339.8f, 75.66f, -124.0f);
            // Lerp with t = Time.deltaTime * smooth closes a share of the remaining gap each
            // frame. With smooth 5 at 0.02 s per frame, t = 0.1, so it moves 10% per frame and
            // eases out; a t of 1 or more snaps straight there.
            transform.position = Vector3.Lerp(transform.position, targetpos, Time.deltaTime * smooth);

        }
        if (carselectionbuttons.counter == 1)
        {

            targetpos1 = new Vector3(-511.0f, 75.66f, -124.0f);
            transform.position = Vector3.Lerp(transform.position, targetpos1, Time.deltaTime * smooth);

        }
        if (carselectionbuttons.counter == 2)
        {

            targetpos2 = new Vector3(235.0f, 75.66f, -124.0f);
            transform.position = Vector3.Lerp(transform.position, targetpos2, Time.deltaTime * smooth);

        }
        if (carselectionbuttons.counter == 3)
        {

            targetpos3 = new Vector3(1049.0f, 75.66f, -124.0f);
            transform.position = Vector3.Lerp(transform.position, targetpos3, Time.deltaTime * smooth);

        }
        if (carselectionbuttons.counter == 4)
        {

            targetpos4 = new Vector3(1937.0f, 75.66f, -124.0f);
            transform.position = Vector3.Lerp(transform.position, targetpos4, Time.deltaTime * smooth);

        }


    }
}
