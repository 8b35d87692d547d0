using UnityEngine;

public class BoxDetect : MonoBehaviour
{
    public bool ColDetected = false;
    public bool Calced = false;
    private float calcTimer = 0;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Calced == true)
        {
            calcTimer += Time.deltaTime;
            // Calced clears once about 0.1 s of frame time has built up, so it stays true across
            // several frames; the timer restarts from zero each time.
            if (calcTimer >= 0.1f)
            {
                calcTimer = 0;
                Calced = false;
            }
        }
    }
    void OnTriggerEnter(Collider col)

    {
        if (col.tag == "Object")
          
        {
            ColDetected = true;
            // Moving to layer 10 changes which layers this object collides with from here on.
            this.gameObject.layer = 10;
        }
    }
}
