using UnityEngine;
using UnityEngine.UI;
using ZendaRa.StrategyGameKit;

public class TestShowScript : MonoBehaviour
{
    public Text health;
    public Character character;
	// Use this for initialization
	void Start ()
	{
	  
	    // Replaces any Text set in the inspector with the child "health_value" and fails if that
	    // child is missing.
	    health = transform.Find("health_value").GetComponent<Text>();
	    health.text = character.Blood + " / " +
	                  character.MaxBlood;
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // Rebuilt every frame, e.g. "30 / 100".
	    health.text = character.Blood + " / " +
	                  character.MaxBlood;
	}
}
