/*
 * Plays movement animations: playMove picks a direction and strength, and each play method enables
 * the Animator and sets a bool parameter. The matching over methods clear that bool and disable
 * the Animator again, and the fierce ones also destroy the parent object.
 */
using UnityEngine;

public class playAnimation : MonoBehaviour {

	public Animator anim;
	public GameObject huohua;
	public GameObject waithuohua;
	/// <summary>
	/// Lets playbumpHuohua activate huohua only on its first call.
	/// </summary>
	private bool isFirst = true;

	// Use this for initialization
	void Start () {
		// Replaces any Inspector-assigned anim with this object's own Animator.
		anim = gameObject.GetComponent<Animator>();
	}
	
	public void playbumpHuohua()
	{
		if(isFirst)
		{
			isFirst = false;
			huohua.SetActive(true);
		}
	}

	void playLeftHuohua()
	{
	
	}

	void playRightHuohua()
	{
		
	}

	/// <summary>
	/// The Animator is enabled before the bool is set because a disabled Animator does not update;
	/// overEasyRight undoes both.
	/// </summary>
	void playEasyRightMove()
	{

		this.gameObject.GetComponentInChildren<Animator>().enabled = true;
		this.gameObject.GetComponentInChildren<playAnimation>().anim.SetBool("isEasyRight",true);
	}
	
	void playEasyLeftMove()
	{

		this.gameObject.GetComponentInChildren<Animator>().enabled = true;
		this.gameObject.GetComponentInChildren<playAnimation>().anim.SetBool("isEasyLeft",true);
	}
	
	void playFierceRightMove()
	{


		this.gameObject.GetComponentInChildren<Animator>().enabled = true;
		this.gameObject.GetComponentInChildren<playAnimation>().anim.SetBool("isFierceRight",true);
	}
	
	void playFierceLeftMove()
	{

		this.gameObject.GetComponentInChildren<Animator>().enabled = true;
		this.gameObject.GetComponentInChildren<playAnimation>().anim.SetBool("isFierceLeft",true);
	}

	/// <summary>
	/// Looks on this object rather than its children and also shows waithuohua; overForward undoes
	/// neither.
	/// </summary>
	void playForwardMove()
	{
		this.gameObject.GetComponent<playAnimation>().anim.enabled = true;
		this.gameObject.GetComponent<playAnimation>().anim.SetBool("isEasyForward",true);
		waithuohua.SetActive(true);
	
	}

	void overEasyRight()
	{
		this.gameObject.GetComponentInChildren<playAnimation>().anim.SetBool("isEasyRight",false);
		this.gameObject.GetComponentInChildren<Animator>().enabled = false;
	}
	void overEasyLeft()
	{
		this.gameObject.GetComponentInChildren<playAnimation>().anim.SetBool("isEasyLeft",false);
		this.gameObject.GetComponentInChildren<Animator>().enabled = false;
	}
	void overFierceRight()
	{
		this.gameObject.GetComponentInChildren<playAnimation>().anim.SetBool("isFierceRight",false);
		this.gameObject.GetComponentInChildren<Animator>().enabled = false;
		// Destroying the parent also removes this object, ending the fierce sequence.
		Destroy(this.gameObject.transform.parent.gameObject);
	}
	void overFierceLeft()
	{
		this.gameObject.GetComponentInChildren<playAnimation>().anim.SetBool("isFierceLeft",false);
		this.gameObject.GetComponentInChildren<Animator>().enabled = false;
		Destroy(this.gameObject.transform.parent.gameObject);
	}
	void overForward()
	{
	}

	/// <summary>
	/// model picks the side: 1 left, 2 right, 3 forward whatever type is, and 4 or other values do
	/// nothing. type picks 1 spark, 2 easy, 3 fierce, so playMove(3,2) plays fierce right.
	/// </summary>
	public void playMove(int type,int model)
	{
		switch (model) {
		case 1:
		{
			switch (type)
			{
			case 1:
			{
				playLeftHuohua();
				break;
			}
				
			case 2:
			{
				playEasyLeftMove();
				break;
			}
				
			case 3:
			{
				playFierceLeftMove();
				break;
			}
			}
			break;
		}
			
		case 2:
		switch (type) {
		case 1:
		{
			playRightHuohua();
				break;
		}
			
		case 2:
		{
			playEasyRightMove();
			break;
		}

		case 3:
		{
			playFierceRightMove();
				break;
			}
			}

			break;
		
		case 3:
		{
			playForwardMove();
			break;
		}
		case 4:
		{
			break;
		}
	}

	}
}
