/*
 * A first-person gun that fires on mouse input. Update reads the input and calls Fire, which
 * resolves each shot as raycasts or a launched projectile, spawns effects and starts the slide,
 * torque and recoil animations that Update then eases back over later frames. The static counters
 * are shared by every Weapon instance and tally shots, bottle hits and misses; a hit on an object
 * tagged "Finish" counts as a bottle. OnGUI draws the crosshair and a lock marker for the target
 * that LocateTarget picks. A repeating coroutine jitters that marker.
 */
using UnityEngine;
using System.Collections;

public class Weapon : MonoBehaviour {
/// <summary>
/// Shared across instances. Fire takes one off per shot, and in arcade or don't-miss mode each
/// bottle hit adds one back, so hits cost nothing there.
/// </summary>
public static int bulletCounter = 0;
    public static int ShootedBullet ;
	public static int bottleCounter=0;
	public static int missBulletCounter = 0;
	public static int hitBottle =0;
	public static bool isHit = false;

	public enum WeaponType{
		Pistol,
		Rifle,
		Shotgun,
		GatlingGun,
		GrenadeLauncher,
		MissileLauncher,
	}

	public enum AmmoType{
		Raycast,
		Projectile,
	}

	public WeaponType  weaponType;
	public AmmoType ammoType; 
	public GameObject BulletPrefab;
	public GameObject BulletSpawnPoint;
	public GameObject MuzzleFlashPrefab;
	public GameObject MovableModel;
	public GameObject Head;

	public int Damage = 50;
	public int Force = 10;
	public int launchForce = 50;
	public float errorLimit = 0.5f;
	public float disperse;
	public float recoilSpeed = 1f;
	private float initRecoilSpeed = 0.2f;
	public float recoilVertical = 0.1f;
	public float sliderDis = 0.2f;
	public float sliderSpeed = 1f;
	private float initSliderSpeed = 0.49f;
	public float sliderTorque;
	private float currentTorque;
	private float refVel;

	private int bulletsIn1Shot = 1;
	public float FireRate = 0.05f;
	public bool recoil = true;

	public Animation anim;
	public Texture2D crosshairTexture;
	public Texture2D lockedTexture;

	private Vector3 reloadOffset;
	private Vector3 reloadOffsetWorld;
	private Vector3 newDirCam;
	private Vector3 newPosMovable;
	private RaycastHit hit;
	private GameObject flash;
	private AudioSource audioSource;

	public AudioClip[] ShootingSounds;
	private float FireTimeStamp;
	private float initFOV = 60;
	private bool automatic;
	public bool zoomable;
	public bool lockTarget;
	public float lockDistance = 400f;
	private Vector3 lockGuiNoise = Vector3.zero;
	public Color color;

	public string[] enemyTags;
	public GameObject target;
	/// <summary>
	/// Ten slots, matching the ten shotgun pellets set in Start, so one shot's hits always fit.
	/// </summary>
	private RaycastHit[] targets = new RaycastHit[10];

	// Use this for initialization
	void Start () {
		// A shotgun fires ten raycast pellets per shot and every other type fires one.
		if(weaponType == WeaponType.Shotgun){
			bulletsIn1Shot = 10;
		}
		else{
			bulletsIn1Shot = 1;
		}

		audioSource = gameObject.AddComponent<AudioSource>();
		initFOV = Camera.main.GetComponent<Camera>().fieldOfView;

		// Rifle and gatling gun fire for as long as the button is held; the rest fire once per
		// press.
		if(weaponType == WeaponType.Rifle || weaponType == WeaponType.GatlingGun)
			automatic = true;

		StartCoroutine("Noises");

	}

	void Update(){
		if(automatic){
			if(ControlFreak2.CF2Input.GetMouseButton(0)){
				Fire ();
			}
		}else{
			if(ControlFreak2.CF2Input.GetMouseButtonDown(0)){
				Fire ();
			}
		}

		// Releasing the button resets the spread that automatic fire builds up.
		if( ControlFreak2.CF2Input.GetMouseButtonUp(0))
			disperse = 0;

		//Zoom
		if(zoomable){
			// While the right button is held the camera zooms in by narrowing the field of view 20
			// degrees, and release restores the value saved in Start.
			if( ControlFreak2.CF2Input.GetMouseButtonUp(1))
				Camera.main.GetComponent<Camera>().fieldOfView = initFOV;
			else if( ControlFreak2.CF2Input.GetMouseButton(1))
				Camera.main.GetComponent<Camera>().fieldOfView = initFOV - 20;
		}

		//Lock target
		if(lockTarget)
			LocateTarget();

		//Recovery from Recoil
		if(recoil)
			RecoilRecovery();

		//Slider lerp
		if(sliderDis > 0 && MovableModel){
			Vector3 origin = MovableModel.transform.parent.position;

			// MovableEffect sets initSliderSpeed to 0.2 on each shot. Each frame the part moves
			// from its offset position toward its parent by t = initSliderSpeed/sliderSpeed, so
			// with sliderSpeed 1 it settles in about 0.8 s.
			if(initSliderSpeed < sliderSpeed){
				reloadOffsetWorld = transform.TransformDirection(reloadOffset);
				newPosMovable = MovableModel.transform.position + reloadOffsetWorld;
				MovableModel.transform.position = Vector3.Lerp(newPosMovable, origin, initSliderSpeed/sliderSpeed);

				initSliderSpeed += Time.deltaTime;
			}
		}

		if(currentTorque >  0 && MovableModel){
			MovableModel.transform.Rotate(new Vector3(0, 0, currentTorque));
			// The spin eases toward zero over roughly half a second, and this block stops running
			// once it reaches zero.
			currentTorque = Mathf.SmoothDamp(currentTorque, 0, ref refVel, 0.5f);
		}

	
	}

	public void Fire(){
		// The timestamp caps the rate. With FireRate 0.05, calls made sooner than 0.05 s after the
		// last shot do nothing.
		if(Time.time > FireTimeStamp){
			
			bulletCounter--;
			ShootedBullet++;
			anim.Play("Fire");
			
			FireTimeStamp = Time.time + FireRate;
			// A shotgun always fires at full spread; other types use the spread built up by
			// automatic fire.
			if(weaponType == WeaponType.Shotgun)
				disperse = errorLimit;
			
			
			Vector3 origin;
			Quaternion rotation;
			if(BulletSpawnPoint){
				rotation = BulletSpawnPoint.transform.rotation;
				origin = BulletSpawnPoint.transform.position;
			}
			else{
				origin = transform.position;
				rotation = transform.rotation;
			}
			
			if(ammoType == AmmoType.Raycast){
				int counter = 0;
				
				for(int i = 0; i < bulletsIn1Shot; i++){

						//spawn position random change		
				Vector3 error3D = new Vector3(Random.Range(-disperse, disperse), Random.Range(-disperse, disperse), Random.Range(-disperse, disperse))/100;
					
					// The ray starts at Head and follows its view direction, not the spawn point,
					// so hits follow the camera aim.
					if(Physics.Raycast(Head.transform.position, Head.transform.forward + error3D, out hit)){	//입력한 포지션, 부터 방향으로 어디까지 반사하는지
					// Only in these modes are refunds, bottle hits and misses counted. Each pellet
					// is judged on its own, so one shotgun shot can count several.
					if (MenuController.isArcadeModeActive || MenuController.isDontMissShootModeActive) 
					{
					if (hit.collider.gameObject.CompareTag("Finish"))
					{
					bulletCounter=bulletCounter+1;
					hitBottle=hitBottle+1;
						isHit = true;
					}
					else
					{
					missBulletCounter=missBulletCounter+1;
					Debug.Log("miss");
					}
			
					}
						// bottleCounter counts Finish hits in every mode.
						if (hit.collider.gameObject.CompareTag("Finish"))
						{
						bottleCounter=bottleCounter+1;
						}
							 Debug.Log("Bullet has hit : "+hit.transform.name+" at "+hit.distance+"m");
						Debug.DrawLine(transform.position, hit.point);
						if(weaponType == WeaponType.Shotgun){
							targets[counter] = hit;	
							counter++;
						}
							
							if(hit.transform.GetComponent<Health>()){
								hit.transform.GetComponent<Health>().ReduceHealth(Damage);
							}
							if(hit.transform.GetComponent<HealthArcade>()){
								hit.transform.GetComponent<HealthArcade>().ReduceHealth(Damage);
							}
							if(hit.rigidbody){
								// The push follows the weapon's facing, scaled by Force, not the
								// ray direction.
								Vector3 force = new Vector3(Force * transform.forward.x, Force * transform.forward.y, Force * transform.forward.z);
								hit.rigidbody.AddForceAtPosition(force, hit.point);
							}
							
							if(BulletPrefab){
								//spawn bullet
								GameObject bullet = Instantiate(BulletPrefab, origin, rotation) as GameObject;
							// A visual bullet is given the hit so it can travel to it. Bullets and
							// flashes are parented to the weapon, so they move with it.
							bullet.GetComponent<GenericBullet>().target = hit;
							bullet.transform.parent = transform;
							}
							
					}
					else{		
						Debug.Log("Bullet has hit : Nothing");
						if(BulletPrefab){
							GameObject bullet = Instantiate(BulletPrefab, origin, rotation) as GameObject;
							bullet.transform.parent = transform;
						}
					}
				}
			}
			
			//Projectile
			if(ammoType == AmmoType.Projectile){
				if(BulletPrefab){
					GameObject bullet = Instantiate(BulletPrefab, origin, rotation) as GameObject;
					// Projectiles fly under physics with a single impulse of launchForce along the
					// bullet's forward axis.
					bullet.transform.GetComponent<Rigidbody>().AddForce(bullet.transform.forward * launchForce, ForceMode.Impulse);	//발싸할때 앞으로 날리는?
					// Explosive and guided payloads copy the weapon's damage, force and lock
					// settings at launch.
					if(bullet.GetComponent<Explosive>()){
						Explosive ex = bullet.GetComponent<Explosive>();
						ex.damage = Damage;
						ex.force = Force;
					}
					if(bullet.GetComponent<MissileGuidance>()){
						MissileGuidance mg = bullet.GetComponent<MissileGuidance>();
						mg.target = target;
						mg.owner = transform;
						mg.enemyTags = enemyTags;
						mg.lockTarget = lockTarget;
						mg.lockDistance = lockDistance;
					}
				}
			}
			
			//Adding muzzleflash
			if(MuzzleFlashPrefab){
				flash = Instantiate(MuzzleFlashPrefab, origin, rotation) as GameObject;	
				flash.transform.parent = transform;
			}
			
			//MovableModel's effect
			MovableEffect();
			
			if(automatic){
				// Spread grows by 25 times the frame time per automatic shot. At 60 fps that adds
				// about 0.42, so with errorLimit 0.5 the second shot is already at the cap.
				disperse += Time.deltaTime * 25;
				disperse = Mathf.Clamp(disperse, 0, errorLimit);
			}
			if(recoil){
				// Restarting the recovery timer at 0.2 lets RecoilRecovery lift the view again and
				// ease it back after each shot.
				initRecoilSpeed = 0.2f;
				newDirCam = Head.transform.forward + new Vector3(0, recoilVertical/2, 0);
			}
			
			if(PlayerPrefs.GetInt("Sound") == 1 && ShootingSounds.Length > 0)
				audioSource.PlayOneShot(ShootingSounds[Random.Range(0, ShootingSounds.Length)]);
		}
	}
	
	/// <summary>
	/// Each pass moves the lock marker by up to 3 px horizontally and 1 px vertically. The
	/// coroutine then restarts itself after 0, 0.1 or 0.2 s, so the jitter runs for as long as the
	/// component does.
	/// </summary>
	IEnumerator Noises(){
		if(target){
			lockGuiNoise = new Vector3(Random.Range(0, 4), Random.Range(0, 2), Random.Range(0, 2));
		}
		
		yield return new WaitForSeconds(Random.Range(0, 3) * 0.1f);
		StartCoroutine("Noises");
	}
	
	void OnGUI(){
		//Crosshair
		GUI.DrawTexture(new Rect(Screen.width / 2 - crosshairTexture.width/4, Screen.height / 2 - crosshairTexture.height/4, crosshairTexture.width/2, crosshairTexture.height/2), crosshairTexture);
		
		//LOCKED
		if(target && lockedTexture){
			
			// A target behind the weapon is dropped. A target ahead but off screen reaches the
			// final else and is also dropped.
			if(Vector3.Dot(transform.forward, target.transform.position - transform.position) > 0){
				
				Vector3 aim = Camera.main.GetComponent<Camera>().WorldToScreenPoint(target.transform.position);
				Rect screen = new Rect(0, 0, Screen.width, Screen.height);
				
				if(screen.Contains(aim)){
					
					float dis = Vector3.Distance(transform.position, target.transform.position);
					
					if(dis > lockDistance)
						dis = lockDistance;
					
					// The marker grows as the target comes closer. With lockDistance 400, a target
					// at 100 gives (400-100)/200 = 1.5 and one at 400 or farther gives 0.
					float scale = (lockDistance - dis)/(lockDistance/2);
					
					aim -= lockGuiNoise;
					// GUI space has y pointing down, so the screen y is flipped.
					GUI.DrawTexture(new Rect(aim.x - lockedTexture.width * scale/2, Screen.height - aim.y - lockedTexture.height * scale, lockedTexture.width * scale/2, lockedTexture.height * scale) , lockedTexture);
					
				}
				else if(Vector3.Dot(target.transform.position - transform.position, transform.forward) < 0){
					
					Vector3 aimBack = Camera.main.GetComponent<Camera>().WorldToScreenPoint(target.transform.position);
					Rect screenBack = new Rect(0, 0, Screen.width/2, Screen.height);
					
					if(screenBack.Contains(aimBack)){
						
						float dis = Vector3.Distance(transform.position, target.transform.position);
						
						if(dis < lockDistance)
							dis = lockDistance;
						
						float scale = (lockDistance - dis)/(lockDistance/2);
						
						aimBack -= lockGuiNoise;
						GUI.DrawTexture(new Rect(aimBack.x - lockedTexture.width * scale/2, Screen.height - aimBack.y - lockedTexture.height * scale, lockedTexture.width * scale/2, lockedTexture.height * scale) , lockedTexture);
					}
					
				}
				
				else{
					target = null;
				}
				
			}
			else{
				target = null;
				
			}
		}
	}
	
	void LocateTarget(){
		if(!target){
			//check for raycast autolock
			if(Physics.Raycast(Head.transform.position, Head.transform.forward, out hit, lockDistance)){
				foreach(string checkFor in enemyTags){
					if(hit.transform.tag == "Finish")
					{
						target = hit.transform.gameObject;
						Debug.Log("Target Name: " + target.name);
						break;
					}
					
				}
				
			}
		}
		
		//remove target
		if( ControlFreak2.CF2Input.GetMouseButtonDown(1))
		{
			target = null;
		}
	}
	
	void MovableEffect(){
		
		//model effect
		if(MovableModel){
			
			//Slider
			if(sliderDis > 0){
				// The pushed-back position is recomputed per shot. Update reads reloadOffset for
				// the return lerp.
				initSliderSpeed = 0.2f; //To make them work on every bullet fired when using the automatic mode
				reloadOffset = new Vector3(0, 0, -sliderDis);
				reloadOffsetWorld = transform.TransformDirection(reloadOffset);
				newPosMovable = MovableModel.transform.position + reloadOffsetWorld;
			}
			
			//Rotate
			if(sliderTorque > 0){
				
				// Each shot restarts the spin at full torque, and Update then decays it.
				currentTorque = sliderTorque;
				
			}
			
		}
	}

	//These changes only added if recoil enabled
	void RecoilRecovery(){
		//Reset camera effect. CHANGE VALUES ON THIS PART IF: TRANSFORM TRICKS ARE NOT WORKING/NOT EXPECTED
		Vector3 origin = transform.root.transform.forward;			//In here, it will be using rotation from original spawn point of player controller. CHANGE THIS IF NECESSARY.

		// Each frame the view is set between Head's forward raised by half of recoilVertical and
		// the root's forward, at t = initRecoilSpeed/recoilSpeed. It stops once the timer reaches
		// recoilSpeed.
		if(initRecoilSpeed < recoilSpeed){
			newDirCam = Head.transform.forward + new Vector3(0, recoilVertical/2, 0);
			Head.transform.forward = Vector3.Lerp(newDirCam, origin, initRecoilSpeed/recoilSpeed);

			initRecoilSpeed += Time.deltaTime;
		}
	}
}
