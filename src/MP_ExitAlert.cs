/*
 * On each enable, fills the exit alert's two headings and its Yes/No button labels with
 * CALVILIO_Constants texts, found by name under the MasterObj child.
 */
using UnityEngine;
using UnityEngine.UI;

public class MP_ExitAlert : MonoBehaviour
{
	/// <summary>
	/// Runs on every activation, so the labels are refreshed each time the alert is shown.
	/// </summary>
	void OnEnable()
	{
		transform.Find("MasterObj").transform.Find("Heading1").GetComponent<Text>().text = CALVILIO_Constants.MP_FetchingResults;
		transform.Find("MasterObj").transform.Find("Heading2").GetComponent<Text>().text = CALVILIO_Constants.WaitingForOtherScore;
		transform.Find("MasterObj").transform.Find("Button_Yes").GetComponentInChildren<Text>().text = CALVILIO_Constants.Exit;
		transform.Find("MasterObj").transform.Find("Button_No").GetComponentInChildren<Text>().text = CALVILIO_Constants.Wait;				
	}
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
