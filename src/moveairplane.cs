/*
 * Flies the player's airplane and runs its crash sequence. Start resets the shared static state
 * and records the start time. Each Update formats the elapsed time, publishes the transform into
 * static fields, and handles the restart key. It then steps gameover through its states: 0 means
 * flying, 1 means play the crash once, and 2 means frozen. Only in state 0 does the plane change
 * speed, read the terrain height, steer, level itself and animate its gear. A collision sets state
 * 1, and the next Update turns that into the explosion. When manualControl is false, Update steers
 * with whatever values the static axis fields already hold.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class moveairplane : MonoBehaviour {
    /// <summary>
    /// This holds the speed at the moment of impact. On the first Update after a crash, the
    /// velocity times this value is pushed into the rigidbody.
    /// </summary>
    public int crashforce=0;

    public Terrain terrain;
    public Transform RoueAr;
    public Transform RoueAv;
    public Transform Exploder;
    public Transform Gfx_Rotor;
    public Transform Gfx_DirectH;
    public Transform Gfx_DirectV;
    public Transform GUI_Rotate;
    public Camera cam;

    public float uplift=0f;

    /// <summary>
    /// The next fields carry steering state between frames. rightleftsoft is the yaw rate drawn
    /// from the bank angle, from -1 to 1. diveblocker reduces roll authority while the nose is
    /// pitched.
    /// </summary>
    public float pseudogravitation = 0.3f* -1;
    public float rightleftsoft=0f;
    public float rightleftsoftabs=0f;
    public float divesalto=0f;
    public float diveblocker=0f;

    public float timeToFull = 0.1f;
    public float deadZoneSize = 0.002f;
    public int debughorizontal=0;
    public static float airplaneangley=0f;
    public static int gameover=0;
    public static int rotationx=0;
    public static float rotationy=0f;
    public static float rotationz=0f;
    public static float positionx=0f;
    public static float positiony=0f;
    public static float positionz=0f;
    
    private static int timerStart=0;
    public static string timer="0";

    /// <summary>
    /// This is the floor under speed. It becomes 32 once the plane has passed 32, and drops back to
    /// 0 when the front ground trigger fires.
    /// </summary>
    private int startSpeed=0;

    // escaleirer
    public Transform trainG;
    public Transform trainD;
    private bool trainOuvert=true;

    // Variables declaration
    public static float speed=0f;

    // Resets the flight state each time the level is loaded.
    public IEnumerator Start() {

        // The fields below are static, so they survive a reload of the scene and must be reset
        // here.
        startSpeed=0;

        audio.volume=0.6f;

        manualControl=true;

        GUIEnd.withGUI=false;

        speed=0;

        gameover = 0;
        DirectionLookAtTarget.currentWaypoint=0;

        // --- Timer
        int ss = int.Parse(System.DateTime.Now.ToString("ss"));
        // Seconds on a 12 hour clock; "hh" wraps at 12, so Update takes the elapsed time modulo
        // 12 hours and a run that crosses noon or midnight still counts on.
        int mm = int.Parse(System.DateTime.Now.ToString("mm"))*60;
        int hh = int.Parse(System.DateTime.Now.ToString("hh"))*3600;
        timerStart=ss+mm+hh;

        // Audio starts one second after the level loads.
        yield return new WaitForSeconds(1);
        audio.volume=0.6f;
        audio.Play();
    }
    /// <summary>
    /// Clears the steering state and the axis statics. It also zeroes the x component of the
    /// rotation quaternion directly.
    /// </summary>
    public void raz_for_ai(){
        Debug.Log("########################################### raz_for_ai");
        rightleftsoft=0f;
        rightleftsoftabs=0f;
        divesalto=0f;
        diveblocker=0f;

        rawAxisVertical=0;
        rawAxisHorizontal=0;

        axisValueHorizontal=0;
        axisValueVertical=0;

        int tempx= 0;
        Quaternion v=transform.rotation;
        v.x=tempx;
        transform.rotation=v;
    }

    public static bool manualControl=true;

    public static void restart(){
        // Reloading the scene runs Start again, which resets the statics.
        Application.LoadLevel("gameScene");
    }

    public static float rawAxisVertical=0;
    public static float rawAxisHorizontal=0;
    public static float axisValueHorizontal=0;
    public static float axisValueVertical=0;
    public void Update () {
        // -------------- Timer --------------
        int ss = int.Parse(System.DateTime.Now.ToString("ss"));
        int mm = int.Parse(System.DateTime.Now.ToString("mm"));
        int hh = int.Parse(System.DateTime.Now.ToString("hh"));
        // Example: the run starts at 11:59:50, so timerStart is 43190. At 12:00:05 "hh" gives 12,
        // so the sum is 43205 and d is 15.
        int d=(ss+mm*60+hh*3600 - timerStart + 43200) % 43200;
        int sc=d % 60;
        // mn is not wrapped at 60, so it can reach 719.
        int mn=(d - d % 60)/60;

        // =====> mn:sc
        if(manualControl){
            // The four cases below cover every mix of one and two digits, so this raw value is
            // always replaced. Example: d = 125 gives mn 2 and sc 5, which shows as "02:05".
            timer=""+d;
            if(mn < 10 && sc >= 10){
                timer="0"+mn+":"+sc;
            }
            if(mn >= 10 && sc >= 10){
                timer=""+mn+":"+sc;
            }
            if(mn >= 10 && sc < 10){
                timer=""+mn+":0"+sc;
            }
            if(mn < 10 && sc < 10){
                timer="0"+mn+":0"+sc;
            }
        }

        // -------- Common variables
        rotationx=(int)transform.eulerAngles.x;
        rotationy=transform.eulerAngles.y;
        rotationz=transform.eulerAngles.z;

        positionx=transform.position.x;
        positiony=transform.position.y;
        positionz=transform.position.z;

        if (Input.GetKey ("r")){
            restart();
        }

        // State 2 skips all flight logic. The timer and the published position still update above.
        if(gameover==2){
            return;
        }

        if(gameover==1){

            audio.volume=0;

            cam.audio.Play();
            // crashforce was taken from speed before speed was zeroed, so a faster crash throws
            // the wreck harder.
            rigidbody.AddForce(rigidbody.velocity * crashforce);

            Instantiate(Exploder,rigidbody.position,rigidbody.rotation);

            // Moving straight to 2 means the explosion and the crash sound happen only once.
            gameover = 2;

            GUIEnd.withGUI=true;
        }

        if(gameover==0){

                if(manualControl){
                    if (Input.GetKey ("v")){
                        // The v and c keys change speed by 15 units per second.
                        speed = speed + 15 * Time.deltaTime;
                    }
                    if (Input.GetKey ("c")){
                        speed = speed - 15 * Time.deltaTime;
                    }
                }

            if(speed>32){
                startSpeed=32;
            }

            if(groundtriggerAv.triggered==1){
                startSpeed=0;
            }
            // The floor is applied before the cap, so speed always ends between startSpeed and 85.
            speed=Mathf.Max(startSpeed,speed);

            speed=Mathf.Min(85,speed);
            // Pitch rises from 0.5 at rest to about 1.21 at the cap of 85.
            audio.pitch=0.5f+speed/120;

            // The gauge angle is 15 plus 3.3 per unit of speed, plus a random jitter of up to
            // speed/10.
            GUI_Rotate.gameObject.SendMessage("setAngle",15+speed*3.3f + Random.value*speed/10);

            //**************** Initialisation des variables
            float height=0f;
            // Converts world position to heightmap indices, kept on the map (less the 2x2 block read
            // below) when the plane flies past its edge; this assumes the terrain sits at the
            // world origin, because its own position is not subtracted.
            int sTerrainxPosition = (int)Mathf.Clamp(Mathf.Floor(transform.position.x/terrain.terrainData.size.x*terrain.terrainData.heightmapWidth),0,terrain.terrainData.heightmapWidth-2);
            int sTerrainzPosition = (int)Mathf.Clamp(Mathf.Floor(transform.position.z/terrain.terrainData.size.z*terrain.terrainData.heightmapHeight),0,terrain.terrainData.heightmapHeight-2);
            // GetHeights returns heights from 0 to 1, so multiplying by size.y gives world height.
            // Only the first sample of the 2x2 block is used.
            height=(float)terrain.terrainData.GetHeights(sTerrainxPosition,sTerrainzPosition,2,2).GetValue(0,0) * terrain.terrainData.size.y*1;

            // This is the altitude above the terrain sample. Self-levelling and the gear below
            // depend on it.
            float height2 = positiony - height;
            //**************** fin

            if(manualControl){
                rawAxisVertical=Input.GetAxisRaw("Vertical");
                rawAxisHorizontal=Input.GetAxisRaw("Horizontal");
                axisValueHorizontal=Input.GetAxisRaw("Horizontal");
                // Only pitch input is scaled here, to 55 degrees per second. Roll input stays raw
                // and is scaled when it is applied.
                axisValueVertical=Input.GetAxisRaw("Vertical")*Time.deltaTime*55;
            }

            // Below speed 10 the plane takes no steering input.
            if(speed <10){
                rawAxisVertical=axisValueVertical =0;
                rawAxisHorizontal=axisValueHorizontal =0;
            }

            // Facelift

            transform.Rotate(axisValueVertical,0,0);
            Gfx_Rotor.Rotate(0,0,speed*30 * Time.deltaTime );

            // Each frame the rudder graphic moves 1/20 of the way toward -0.45 times the raw
            // input, so the approach is tied to frame rate. It reads input directly, not the axis
            // statics.
            float nyy = Gfx_DirectH.localRotation.y + ( Input.GetAxisRaw("Horizontal") *-1 *0.45f  - Gfx_DirectH.localRotation.y)/20 ;

            Quaternion rot = Gfx_DirectH.localRotation;
            rot.y = nyy;
            Gfx_DirectH.localRotation= rot;

            float nxx = Gfx_DirectV.localRotation.x + ( Input.GetAxisRaw("Vertical")*-1 *0.45f  - Gfx_DirectV.localRotation.x)/20 ;

            Quaternion rot2 = Gfx_DirectV.localRotation;
            rot2.x = nxx;
            Gfx_DirectV.localRotation= rot2;

            // Bank angle becomes the yaw rate at 0.022 per degree. Example: rotationz 30 gives
            // -0.66, and 330 gives 7.92 - 7.26 = 0.66. When neither case matches, the value from
            // the last frame is kept.
            if(axisValueHorizontal <=0 &&(rotationz > 0 && rotationz<90)){
                    rightleftsoft=rotationz * 2.2f / 100 *-1;
            }
            if(axisValueHorizontal >=0 && (rotationz > 270)){
                rightleftsoft = 7.92f - rotationz * 2.2f / 100;
            }
            if(rightleftsoft>1){
                rightleftsoft=1;
            }

            if(rightleftsoft<-1){
                rightleftsoft=-1;
            }

            // Values inside plus or minus 0.01 snap to zero, so a near-level plane stops turning.
            if(rightleftsoft>0.01f*-1 && rightleftsoft<0.01f){
                rightleftsoft=0;
            }

            rightleftsoftabs=Mathf.Abs(rightleftsoft);

            transform.Rotate(0,Time.deltaTime *100* rightleftsoft,0,Space.World);

            // Roll authority shrinks as the bank deepens or the nose pitches. Example:
            // rightleftsoftabs 0.66 and diveblocker 0.1 leave 0.24 of the input.
            transform.Rotate(0,0,Time.deltaTime*100*(1 - rightleftsoftabs - diveblocker )* axisValueHorizontal * (1*-1));

            // On smart plane.
            if(rotationx<90){
                // This is computed after the roll above has used it, so it takes effect on the
                // next frame. It reaches at most 89/200.
                diveblocker = rotationx/200f;
            }else{
                diveblocker = 0;
            }

            transform.Translate(0,0,speed*Time.deltaTime,Space.Self);

            // Self-levelling runs only above 10 units of altitude and with both ground triggers
            // clear.
            if ( height2 > 10 && groundtriggerAv.triggered==0 && groundtriggerAr.triggered==0  ) {



                if(axisValueVertical==0 ){
                    if(rotationx<180){
                        // With no pitch input the nose eases back toward level. It moves at 0.2 of
                        // the angle per second from one side and 0.05 from the other.
                        transform.Rotate(Time.deltaTime* (rotationx*-1*0.2f),0,0);
                    }
                    if(rotationx>180){
                        transform.Rotate(Time.deltaTime* (rotationx*0.05f),0,0);
                    }
                }

                if(rotationz<180 && axisValueHorizontal>0){
                    transform.Rotate(0,0,rightleftsoft * Time.deltaTime *80);
                }

                if(rotationz>180 && axisValueHorizontal<0){
                    transform.Rotate(0,0,rightleftsoft * Time.deltaTime *80);
                }

                // With no roll input, a bank below 135 or above 225 degrees is rolled back toward
                // level.
                if(axisValueHorizontal==0){
                    if(rotationz<135){
                        transform.Rotate(0,0,rightleftsoftabs*Time.deltaTime*-30);
                    }
                    if(rotationz>225){
                        transform.Rotate(0,0,rightleftsoftabs*Time.deltaTime*30);
                    }
                }
            }

            uplift = 10*(-1+speed);

            if(uplift < 0){
                uplift=0;
            }



            // Uplift to not crash by speed

            if(groundtriggerAv.triggered==1 ){
                if(groundtriggerAr.triggered==0){
                    // With only the front wheel down, the nose lifts 3 degrees per frame, not
                    // scaled by time.
                    transform.Rotate(0.6f*-1*5,.1f,0);
                }

            }
            else if(groundtriggerAr.triggered == 1 ){
            }

            // -----------------------

            // script pour escalier, train
            if(height2 >20){
                // At exactly 20 neither branch runs, so the gear keeps its last state.
                trainOuvert=false;
            }

            if(height2 <20){
                trainOuvert=true;
            }


            if(!trainOuvert){
                // Each gear leg moves 1/10 of the way per frame toward its folded pose, with z at
                // -0.62 or 0.62 and x at 0.2. The else branch eases the legs back toward 0.
                float nzs = trainG.localRotation.z + (0.62f*-1 - trainG.localRotation.z)/10 ;
                Quaternion rots = trainG.localRotation;
                rots.z = nzs;
                trainG.localRotation= rots ;

                float nzd = trainD.localRotation.z + (0.62f - trainD.localRotation.z)/10 ;
                Quaternion rotd = trainD.localRotation;
                rotd.z = nzd;
                trainD.localRotation= rotd ;

                float nxs = trainG.localRotation.x + (0.2f - trainG.localRotation.x)/10 ;
                Quaternion rotsx = trainG.localRotation;
                rotsx.x = nxs;
                trainG.localRotation= rotsx ;

                float nxd = trainD.localRotation.x + (0.2f - trainD.localRotation.x)/10 ;
                Quaternion rotdx = trainD.localRotation;
                rotdx.x = nxd;
                trainD.localRotation= rotdx ;
            }else{
                float nzs2 = trainG.localRotation.z + (0- trainG.localRotation.z)/10 ;
                Quaternion rots2 = trainG.localRotation;
                rots2.z = nzs2;
                trainG.localRotation= rots2 ;

                float nzd2 = trainD.localRotation.z + (0f - trainD.localRotation.z)/10;
                Quaternion rotd2 = trainD.localRotation;
                rotd2.z = nzd2;
                trainD.localRotation= rotd2 ;

                float nxs2 = trainG.localRotation.x + (0f - trainG.localRotation.x)/10 ;
                Quaternion rotsx2 = trainG.localRotation;
                rotsx2.x = nxs2;
                trainG.localRotation= rotsx2 ;

                float nxd2 = trainD.localRotation.x + (0f - trainD.localRotation.x)/10 ;
                Quaternion rotdx2 = trainD.localRotation;
                rotdx2.x = nxd2;
                trainD.localRotation= rotdx2 ;
            }


        }
    }

    //************* Function area


    public void OnCollisionEnter (Collision collision) {
        Debug.Log("OnCollisionEnter(collision : Collision) "+collision.collider.name);
        Debug.Log("groundtriggerAv.triggered "+groundtriggerAv.triggered);
        if(gameover==0){
            // Hitting an object tagged Pont or Temple pushes the rigidbody on the collider's
            // grandparent forward. That object must have a rigidbody two levels up.
            if(collision.transform.tag=="Pont" || collision.transform.tag=="Temple" ){
                // To activate the object.
                GameObject other = collision.collider.transform.parent.parent.gameObject;
                other.rigidbody.AddForce (transform.forward * 1000);
            }
            // Used to trigger a gameover.


            groundtriggerAv.triggered=1;

            // To be able to add gravity on speed
            crashforce=(int)speed;

            speed=0;
            // Gravity is turned on so the wreck falls. The crash effects run on the next Update.
            gameover = 1;
            rigidbody.useGravity=true;

        }
    }
}
