/*
 * Moves one duck each frame. It walks forward, turns away from obstacles found by a 3-unit forward
 * raycast, chases food handed to it through DFeed, and, depending on the level, collects stars,
 * docks in the duck house or grows after eating. Start caches the Duck_place transforms and, on
 * levels 1 to 4, the three star objects whose names end in the level number; Update reads these.
 * All score and progress goes into static fields of Har, which every duck shares, and
 * Har.currentLvl decides which branches run. The frame counters scanDelay and BehavorTimer space
 * out obstacle scans and random behaviour picks.
 */
using UnityEngine;

[System.Serializable]
public class DuckBehavor : MonoBehaviour
{
	/// <summary>
	/// Base walking speed, doubled while the duck is heading for food.
	/// </summary>
	public float 		SpeedOfDick = 2f;
	/// <summary>
	/// While true the duck neither translates nor scans; set from the inspector or when the duck
	/// docks.
	/// </summary>
	public bool 		Sdanding;
	/// <summary>
	/// Forces speed to zero while not feeding; Start sets it on levels 1 to 5, and the first feed
	/// clears it for good.
	/// </summary>
	public bool 		StillBehavor;
	
	private GameObject 		Duck;   
	private Transform 		DuckT;
	private Vector3 		DuckP;
	
	private Animator 		anim;
	
	private Vector3 		fwd;
	private RaycastHit 		hit;
	private int 			randomRotate;
	/// <summary>
	/// Whether the duck translates this frame; also passed to the Animator "Move" parameter.
	/// </summary>
	private bool 			Move = true;
	
	/// <summary>
	/// Frames left before the next raycast scan, so after a turn the duck walks away before it
	/// checks again.
	/// </summary>
	private int 			scanDelay;
	
	private int 			BehavorTimer;
	/// <summary>
	/// Current random behaviour, 0 to 4; the value 2 means diving, which suspends scanning.
	/// </summary>
	public int 				BehavorRandom;
	
	private Transform 		FoodLocation;
	private float 			DistToFood = 100;
	
	private float 			DuckSpeed;
	
	/// <summary>
	/// Food items eaten on level 0; growth starts only at exactly 3, 6 and 9.
	/// </summary>
	private int 			BEaten;
	private bool 			Feding;
	private bool 			IsFull;
	
	private Vector3 		curScale;
	private Vector3 		maxScale;
	private bool 			grow;
	
	// Stars L1-4
	private GameObject 		Star_1O;
	private GameObject 		Star_2O;
	private GameObject 		Star_3O;
	
	private Transform 		Star_1T;
	private Transform 		Star_2T;
	private Transform 		Star_3T;
		
	private int				Star1Dist = 100;
	private int				Star2Dist = 100;
	private int				Star3Dist = 100;
	
	// Star L5
	private GameObject	Star_L5;
	private Transform 	Star_L5T;
		/// <summary>
		/// Starts at 100 so that no level 5 star counts as reached before a real distance is
		/// measured.
		/// </summary>
		private int			Star5Dist = 100;
	// Duck house
	
	private GameObject 		Duck_place_1;
	private GameObject 		Duck_place_2;
	private GameObject 		Duck_place_3;
	
	private Transform 		Duck_place_1T;
	private Transform 		Duck_place_2T;
	/// <summary>
	/// Updated only on levels 1 to 4.
	/// </summary>
	private float			Duck_place_2Dist;
	private Transform 		Duck_place_3T;
	
	public void  Start (){
		
		BEaten				= 0;
		grow				= false;
		
		// Each Duck_place object must exist in the scene, since .transform is read from the result
		// of Find without a null check.
		Duck_place_1			= GameObject.Find ("Duck_place_1");
		Duck_place_1T 			= Duck_place_1.transform;
		
		Duck_place_2			= GameObject.Find ("Duck_place_2");
		Duck_place_2T 			= Duck_place_2.transform;
		
		Duck_place_3			= GameObject.Find ("Duck_place_3");
		Duck_place_3T 			= Duck_place_3.transform;
		

		DuckSpeed 			= SpeedOfDick;
		Duck				= gameObject;
		DuckT				= Duck.transform;
		

		anim 				=  (Animator)GetComponent(typeof(Animator));
		
		
		if (Sdanding==true)
			Move 			= false;
		
		// Stars 
		
		if(Har.currentLvl==1||Har.currentLvl==2||Har.currentLvl==3||Har.currentLvl==4||Har.currentLvl==5)
			StillBehavor	= true;
		
		// Stars for level N are named Star_1N, Star_2N and Star_3N.
		if(Har.currentLvl==1){
		
		Star_1O 			= GameObject.Find ("Star_11");
		Star_2O 			= GameObject.Find ("Star_21");
		Star_3O 			= GameObject.Find ("Star_31");
		}
		if(Har.currentLvl==2){
			
		Star_1O 			= GameObject.Find ("Star_12");
		Star_2O 			= GameObject.Find ("Star_22");
		Star_3O 			= GameObject.Find ("Star_32");
		}
		if(Har.currentLvl==3){
			
		Star_1O 			= GameObject.Find ("Star_13");
		Star_2O 			= GameObject.Find ("Star_23");
		Star_3O 			= GameObject.Find ("Star_33");
		}
		if(Har.currentLvl==4){
			
		Star_1O 			= GameObject.Find ("Star_14");
		Star_2O 			= GameObject.Find ("Star_24");
		Star_3O 			= GameObject.Find ("Star_34");
		}
		
		
		if(Har.currentLvl==1||Har.currentLvl==2||Har.currentLvl==3||Har.currentLvl==4){
		Star_1T 			= Star_1O.transform;
		Star_2T 			= Star_2O.transform;
		Star_3T 			= Star_3O.transform;
		}
		
		
		
	}
	
	public void  Update (){
		DuckP 	= DuckT.position;
		
		// Both counters count down once per frame and stop at zero.
		if(scanDelay!=0)
			scanDelay--;
		
		if(BehavorTimer!=0)
			BehavorTimer--;
		
		// Feed and Dive are cleared every frame, so they are true only on the frame where eating
		// or a dive begins below.
		anim.SetBool("Feed" , false);
		anim.SetBool("Dive", false);
		
		// Stars 
		
		if(Har.currentLvl==1||Har.currentLvl==2||Har.currentLvl==3||Har.currentLvl==4){
			
			if(Star_1O != null){
				// The cast to int truncates, so the star is taken when the real distance is below
				// 3, e.g. 2.9 becomes 2.
				Star1Dist  	       = (int)Vector3.Distance(DuckP , Star_1T.position);
				if(Star1Dist < 3){
					Destroy(Star_1O);
					Har.CurLStar++;
				}
			}
			
			if(Star_2O != null){
				Star2Dist  	       = (int)Vector3.Distance(DuckP , Star_2T.position);
				if(Star2Dist < 3){
					Destroy(Star_2O);
					Har.CurLStar++;
				}	
			}
			if(Star_3O != null){
			Star3Dist            = (int)Vector3.Distance(DuckP , Star_3T.position);
				if(Star3Dist < 3){
					Destroy(Star_3O);
					Har.CurLStar++;
				}
			}	
			
			
			Duck_place_2Dist	= Vector3.Distance(Duck_place_2T.position , DuckP);
		}	
			
		// Star L5
			
	
		
		if(Star_L5 == null && Har.currentLvl==5)
			Star_L5 = GameObject.Find("Star(Clone)");
		
		if(Star_L5 != null && Har.currentLvl==5){
		Star_L5T			= Star_L5.transform;
		Star5Dist 			= (int)Vector3.Distance(DuckP,Star_L5T.position);
		}
		
	
		if(Star_L5 != null && Star5Dist < 3){
			Destroy(Star_L5);
			InGame.StarResp			= false;
			Har.CurLStar++;
			Har.currentTime+=10;
		}	
		
	
		// Duck Behavor
		
		fwd 				= DuckT.TransformDirection(Vector3.forward);
		
		// Scanning is skipped while standing or diving (BehavorRandom 2), so Move keeps its last
		// value then.
		if(scanDelay == 0 && Sdanding==false && BehavorRandom!=2){
			Move 			= true;
			if (Physics.Raycast(DuckP, fwd, out hit, 3)){
				
				
				if (hit.collider.name == "Terrain"||hit.collider.name == "Zabor_mal"){
					
					scanDelay 	= 100;
					Move 		= false;
					// The integer overload of Random.Range excludes the max, giving a turn of -180
					// to 179 degrees.
					randomRotate	= Random.Range(-180, 180);
					DuckT.Rotate(new Vector3(0, randomRotate, 0));
				}
				
				
				
				// On level 0 the house is only an obstacle, and hitting it also stops any chase
				// for food.
				if (hit.collider.name == "Duck_house"&&Har.currentLvl==0){
					
					scanDelay 	= 100;
					Feding		= false;
					Move 		= false;
					randomRotate	= Random.Range(-180, 180);
					DuckT.Rotate(new Vector3(0, randomRotate, 0));
				}
				
				
				
				
				if (hit.collider.name == "Duck_house"&&Har.currentLvl!=0&&Har.ducksInPlase<4){
					
					gameObject.tag = "Untagged";
					
					Sdanding 			= true;
					Move				= false;
					Har.currentPoints  += 100;
					
					// Checks run from 3 down so each docking advances the counter one step: at 1,
					// the duck moves to Duck_place_2 and the counter becomes 2, and the ==2 test
					// has already run this frame. At 3 the counter goes to 4 without moving the
					// duck.
					if(Har.ducksInPlase==3)
						Har.ducksInPlase= 4;
					
					if(Har.ducksInPlase==2){
						DuckT.position	= Duck_place_3T.position;
						Har.ducksInPlase = 3; 
					}
					
					if(Har.ducksInPlase==1){
						DuckT.position 	= Duck_place_2T.position;
					 	Har.ducksInPlase = 2;
				}
					if(Har.ducksInPlase==0){
						DuckT.position 	= Duck_place_1T.position;
						Har.ducksInPlase = 1;
					}
				}
			}
		}
		
		if(Move==true&&Sdanding==false){
			
			if(Feding==true){
				DuckSpeed=SpeedOfDick*2;
				StillBehavor	= false;
			}
			
			if(Feding==false){
				DuckSpeed=SpeedOfDick;
			}	
			if(StillBehavor==true){
				DuckSpeed=0;
			}
			
			DuckT.Translate(Vector3.forward*DuckSpeed*Time.deltaTime);
		}
		if(Move==true&&Duck_place_2Dist < 6&&Har.currentLvl!=5&&Har.currentLvl!=0)
			DuckT.LookAt(new Vector3(Duck_place_2T.position.x, DuckP.y,Duck_place_2T.position.z));
		
		if(Feding==true){
								
			// FoodLocation must already be set through DFeed whenever Feding is true.
			DistToFood 		= Vector3.Distance(FoodLocation.position , DuckP);
				
			DuckT.LookAt(new Vector3(FoodLocation.position.x, DuckP.y,FoodLocation.position.z));
				
				if(DistToFood < 3){
					anim.SetBool("Feed", true);
					Feding = false;
					
					Destroy(FoodLocation.gameObject);
					
					Quack.QuackB 					= true;
					Har.currentPoints			+= 50;
					
					if(Har.currentLvl==0){
						
					BEaten++;
												 	
					// Each threshold starts growth to 1.1 times the current scale; a threshold
					// reached while growth is still running is skipped, except that at 9 fullness
					// is still counted.
					if(BEaten==3&&grow==false){
						curScale			= DuckT.localScale;
						maxScale			= DuckT.localScale*1.1f;
						grow				= true;
						
				}
				
						if(BEaten==6&&grow==false){
						curScale			= DuckT.localScale;
						maxScale			= DuckT.localScale*1.1f;
						grow				= true;
					
					
				}
				
					if(BEaten==9){
						if(grow==false){
							curScale			= DuckT.localScale;
							maxScale			= DuckT.localScale*1.1f;
							grow				= true;

						}
						// IsFull makes each duck add to Har.duckIsBig only once.
						if(IsFull==false){
							Har.duckIsBig++;
							IsFull=true;
							Duck.tag = "Untagged";
						}
				}
				
					}
			}
		}
		if(grow==true){
			DuckT.localScale	= Vector3.Lerp(curScale, maxScale, Time.time);

			// Growth ends only when the scale equals maxScale exactly.
			if(DuckT.localScale==maxScale)
				grow = false;
		}
		
		
		
		// Random Movement
		
		if(BehavorTimer==0&&Feding==false){
			
			// Values 0, 3 and 4 only restart the 300-frame timer. When 1 or 2 is picked while the
			// duck is standing, the timer stays at 0, so the next frame picks again.
			BehavorRandom = Random.Range(0, 5);
			
			if(BehavorRandom==0){
				BehavorTimer = 300;
			}
			
			if(BehavorRandom==1&&Sdanding==false){
				randomRotate	= Random.Range(-30, 30);
				DuckT.Rotate(new Vector3(0, randomRotate, 0));
				BehavorTimer = 300;
			}
			
			if(BehavorRandom==2&&Feding==false&&Sdanding==false){
				BehavorTimer = 300;
				// Since scanning is skipped while BehavorRandom is 2, Move stays false and the
				// duck stays put until a later pick or DFeed changes BehavorRandom.
				Move = false;
				anim.SetBool("Dive", true);
			}
			
			if(BehavorRandom==3){
				BehavorTimer = 300;
			}
			
			if(BehavorRandom==4){
				BehavorTimer = 300;
			}
		}
		
		anim.SetBool("Move", Move);
	}
	
	/// <summary>
	/// Starts a chase toward the given food; resetting BehavorRandom to 0 ends a dive so that
	/// scanning can set Move again.
	/// </summary>
	public void DFeed ( Transform FoodLocationF  ){
		
		Feding		= true;
		
		BehavorRandom 		= 0;
		
		FoodLocation		= FoodLocationF;
		
	}
}
