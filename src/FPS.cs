/*
 * Shows an average frame rate on a UILabel on the same object. Start turns the component off if
 * there is no label. Otherwise Update adds each frame's rate and, when the interval runs out,
 * writes the mean to the label, colours it by speed and starts a new interval.
 */
using UnityEngine;
public class FPS: MonoBehaviour
{
    public float updateInterval = 0.5f;
 
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    
    void Start()
    {
        if (!GetComponent<UILabel>())
        {
            Debug.Log("FPS counter needs a UILabel component!");
            enabled = false;
            return;
        }
         
        timeleft = updateInterval;  
    }
    
    void Update()
    {
        timeleft -= Time.deltaTime;
        // Dividing timeScale by the scaled deltaTime gives the real-time rate of this frame. For
        // example, at timeScale 0.5 and a scaled deltaTime of 0.01, a frame really took 0.02 s, so
        // 50 is added.
        accum += Time.timeScale/Time.deltaTime;
        ++frames;
         
        // Interval ended - update GUI text and start new interval
        if( timeleft <= 0.0 )
        {
            // This is the mean of the per-frame rates, not frames divided by elapsed time. For
            // example, frames at 60, 60 and 30 give 50.
            var fps = accum/frames;
            string format = System.String.Format("{0:F0} FPS",fps);
            GetComponent<UILabel>().text = format;
            
            // Below 10 is red, from 10 up to just under 30 is yellow, and 30 or more is green.
            if(fps < 10)
                GetComponent<UILabel>().material.color = Color.red;
            else 
            if(fps < 30)
                GetComponent<UILabel>().material.color = Color.yellow;
            else
                GetComponent<UILabel>().material.color = Color.green;
            
            timeleft = updateInterval;
            accum = 0.0F;
            frames = 0;
        }
    }
}
