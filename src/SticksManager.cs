/*
 * Runs the throw of four sticks. ThrowSticks starts all four when a roll remains and the state is
 * Waiting. Update keeps Throwing for SecondsToStop, then in Done counts the upright sticks,
 * records the roll, spawns a card and a number label, grants an extra roll on 4 or 5, and goes
 * back to Waiting. Each frame it also refreshes the roll button and label, and gives the hero
 * camera the highest roll when this manager belongs to the current player's view. Cards are kept
 * in CardStack, slide left in FixedUpdate, and are removed by DestroyCard when a node uses up a
 * roll.
 */
using UnityEngine;
using System.Collections;

public class SticksManager : MonoBehaviour {
	
	public bool Thrown { get; set;}

	private	float prevTime;
	public int RollsLeft = 1;
	public float SecondsToStop = 2.5f;
	
	/// <summary>
	/// Boxed ints from 1 to 5, one per finished throw. Node removes the roll it uses.
	/// </summary>
	public ArrayList Rolls;
	public enum ThrowStatus { Waiting, Throwing, Done};
	public ThrowStatus mThrowStatus;
	
	public GameObject ButtonRoll;
	public GameObject StickGround;
	public StickBehavior[] Stick3D;
	public GameObject TxtRolls;
	public GameObject TxtRollsLeft;
	public float CardMovingSpeed = 0.5f;

	public ArrayList CardStack;

	void Awake()
	{
		// Awake creates the lists, so Start only rebuilds them if they were cleared in between.
		Rolls = new ArrayList ();
		CardStack = new ArrayList ();
		// This replaces any Inspector array with four empty slots, so every slot must be filled
		// before ThrowSticks or getSticksStatus run.
		Stick3D = new StickBehavior[4];
		Thrown = false;
	}
	
	
	void Start () {
		if (Rolls == null) {
			Rolls = new ArrayList();
			Thrown = false;
		}


	}
	
	public void AddExtraRoll(){
		GameObject pref = (GameObject)Instantiate(Resources.Load("Prefabs/Stick/txtExtraRolls") as GameObject);
		pref.transform.parent = this.transform.parent;
		pref.transform.localPosition =new Vector3(24.94385f,-18.70209f,590);
		pref.transform.Rotate(pref.transform.parent.up);

		Instantiate(Resources.Load("Prefabs/GUItxtExtraRoll") as GameObject);

		RollsLeft++;
	}
	public void ThrowSticks(){
		// The state check makes extra clicks during a throw do nothing.
		if (RollsLeft > 0 && mThrowStatus == ThrowStatus.Waiting) 
		{

			for (int i = 0; i < 4; i++)
			{
				Stick3D[i].Throw();
			}

			RollsLeft--;
			prevTime = Time.timeSinceLevelLoad;
			mThrowStatus = ThrowStatus.Throwing;
		}
	}


	public int getSticksStatus(){
		int CountStickUp = 0;
		for (int i = 0; i < 4; i++)
		{
			if (Stick3D[i].mStickStatus == StickBehavior.StickStatus.Up)
			{
				CountStickUp++;
			}
		}
		// Zero upright sticks counts as 5. For example, 2 up gives 2 and 0 up gives 5, so results
		// range from 1 to 5.
		if (CountStickUp == 0){
			CountStickUp = 5;
		}
		return CountStickUp;
	}
	void FixedUpdate() {
		UpdateCardLocation ();
	}

	// Update is called once per frame
	void Update () {

		switch (mThrowStatus)
		{
		case ThrowStatus.Waiting:
			ButtonRoll.GetComponent<Collider>().enabled = true;
			break;
		case ThrowStatus.Throwing: 
				ButtonRoll.GetComponent<SpriteRenderer>().color = Color.grey;
				ButtonRoll.GetComponent<Collider>().enabled = false;


			// The throw ends on a timer (2.5 s by default), whatever the sticks are doing.
			if(Time.timeSinceLevelLoad - prevTime > SecondsToStop)
			{


				mThrowStatus = ThrowStatus.Done;
			}
			break;
		// Done lasts one frame before returning to Waiting, so each throw adds exactly one roll
		// and one card.
		case ThrowStatus.Done:
			
			int CountStickUp = getSticksStatus ();
			Rolls.Add (CountStickUp);
			this.CreateCard(CountStickUp);
			this.ShowStickNumber(CountStickUp);
			
			
			// A 4 or 5 raises RollsLeft by one through AddExtraRoll.
			if (CountStickUp >= 4) // EXTRA THROW For 4 OR 5 STICKS
			{
				AddExtraRoll();
			}
			Thrown = true;
			mThrowStatus = ThrowStatus.Waiting;

			break;
		}

			
		// This block runs after the switch and sets the final button state for the frame: grey and
		// disabled when no rolls remain or a throw is running.
		Sprite ButtonSprite =Resources. Load ("Textures/Buttons/Roll", typeof(Sprite)) as Sprite;
		Sprite ButtonSpriteGrey = Resources.Load ("Textures/Buttons/RollNormal", typeof(Sprite)) as Sprite;
		if(RollsLeft <= 0 || mThrowStatus == ThrowStatus.Throwing)
		{
				ButtonRoll.GetComponent<SpriteRenderer>().color = Color.grey;
				ButtonRoll.GetComponent<SpriteRenderer>().sprite = ButtonSpriteGrey;
			ButtonRoll.GetComponent<Collider>().enabled = false;
		}else{
				ButtonRoll.GetComponent<SpriteRenderer>().color = Color.white;
				ButtonRoll.GetComponent<SpriteRenderer>().sprite = ButtonSprite;
			ButtonRoll.GetComponent<Collider>().enabled = true;
		}
		if (Rolls != null)
		{
				int maxroll = 0;
			foreach (int roll in Rolls)
			{
					if(maxroll<roll)
						maxroll = roll;
			}
			// Only the manager under ViewPlayer plus the current player number sets the camera's
			// Maxroll.
			if (transform.parent.name == "ViewPlayer"+GlobalStaticManager.GameManager.CurrentPlayer)
				GameObject.Find ("CameraHero").GetComponent<CameraHeroBehavior>().Maxroll = maxroll;
		}
			TextMesh RollsLeftText = (TextMesh)TxtRollsLeft.GetComponent (typeof(TextMesh));
			
			// For example, 3 shows "3 Rolls Left", 0 shows "No Rolls" and 1 shows "1 Roll left".
			if (RollsLeft > 1)
				RollsLeftText.text = RollsLeft.ToString () + " Rolls Left";
			else if (RollsLeft == 0)
				RollsLeftText.text = "No Rolls";
			else
				RollsLeftText.text = "1 Roll left";
	}
	
	public void UpdateCardLocation () {
		int i = 0;
		foreach(GameObject o in CardStack)
		{
			// Cards below local y 2.85 slide left by CardMovingSpeed each physics step until x is
			// at most 14 times their index. For example, the third card stops at 28, so cards
			// close the gap when an earlier one is removed.
			if(o.transform.localPosition.y<2.85f)
			{
				float endPosX = 14.0f * i;
				if(o.transform.localPosition.x>endPosX)
				{
					o.transform.localPosition+= new Vector3(-1.0f,0 ,0) * CardMovingSpeed;				
				}
			}
			i++;
		}

	}
	public void CreateCard(int roll)
	{
		GameObject card = (GameObject)Instantiate(Resources.Load("Prefabs/StackCard") as GameObject);
		card.name = "StackCard";
		card.AddComponent<StackCardBehavior>();
		card.GetComponent<StackCardBehavior>().changeCardSprite(roll);
		card.transform.parent = GameObject.Find("CardStack"+GlobalStaticManager.GameManager.CurrentPlayer).transform;
		// The card starts 5 units above the stack's origin and is shifted 14 local units per card
		// already present, so the third card is offset by 28.
		card.transform.position = card.transform.parent.transform.position + new Vector3(0,5.0f,0);
		card.transform.localPosition+= CardStack.Count*new Vector3(14.0f,0,0);
		
		CardStack.Add (card);
		int i = 0;
		foreach(GameObject o in CardStack)
		{
			// Sorting orders are renumbered from 1 in list order, so later cards draw over earlier
			// ones.
			o.GetComponent<SpriteRenderer>().sortingOrder = i+1;
			i++;
		}
	}

	public void ShowStickNumber(int roll)
	{
		GameObject txtnumber = (GameObject)Instantiate(Resources.Load("Prefabs/Stick/txtStickNumber") as GameObject);
		txtnumber.transform.parent = this.transform.parent;
		txtnumber.transform.localPosition = new Vector3(30.0f,-18.70209f,460);
		txtnumber.transform.Rotate(txtnumber.transform.parent.up);
		TextMesh rollnum = (TextMesh)txtnumber.GetComponent(typeof(TextMesh));
		rollnum.text = roll.ToString ();

	}

	public void DestroyCard(int roll){
		// Only the first card whose roll matches is removed. The break is needed because changing
		// an ArrayList during foreach makes the enumerator throw on its next step.
		foreach(GameObject o in CardStack) {			
			if(o.GetComponent<StackCardBehavior>().CurrentSprite==roll)
			{
					CardStack.Remove(o);
					o.GetComponent<StackCardBehavior>().Kill();
					break;
				}
			}
	}
	
}
