/*
 * Spawns single bloons on demand. Each public method clones one of the prefab fields below at this
 * object's current position and rotation, with no cost, count or wave check. The methods take no
 * arguments and return nothing, so they can be bound directly to UI events such as button clicks.
 * Nothing is tracked after spawning; each clone runs on its own components.
 */
using UnityEngine;

public class Manual_Bloon_Spawner : MonoBehaviour
{
    /// <summary>
    /// Each of these prefab references is set in the Inspector. A method whose prefab is left empty
    /// passes null to Instantiate, which throws instead of spawning.
    /// </summary>
    public GameObject redBloon;
    public GameObject blueBloon;
    public GameObject greenBloon;
    public GameObject yellowBloon;
    public GameObject pinkBloon;
    public GameObject blackBloon;
    public GameObject whiteBloon;
    public GameObject zebraBloon;
    public GameObject rainbowBloon;
    public GameObject leadBloon;
    public GameObject ceramicBloon;
    public GameObject bossBloon;
    public GameObject moab;
    public GameObject fortifiedMoab;
    public GameObject cookieBloon;
    public GameObject camoBloon;
    public GameObject fireBloon;
    public GameObject IceBloon;
    public GameObject weakeningBloon;
    public GameObject infectedBloon;

    /// <summary>
    /// Repeated calls place every copy at the same point, since the position comes straight from
    /// this transform with no offset. Moving the spawner object moves where later bloons appear.
    /// </summary>
    public void spawnRedBloon(){
        Instantiate(redBloon, transform.position, transform.rotation);
    }

     public void spawnBlueBloon(){
        Instantiate(blueBloon, transform.position, transform.rotation);
    }

      public void spawnGreenBloon(){
        Instantiate(greenBloon, transform.position, transform.rotation);
    }

      public void spawnYellowBloon(){
        Instantiate(yellowBloon, transform.position, transform.rotation);
    }

     public void spawnPinkBloon(){
        Instantiate(pinkBloon, transform.position, transform.rotation);
    }

      public void spawnBlackBloon(){
        Instantiate(blackBloon, transform.position, transform.rotation);
    }

       public void spawnWhiteBloon(){
        Instantiate(whiteBloon, transform.position, transform.rotation);
    }

      public void spawnZebraBloon(){
        Instantiate(zebraBloon, transform.position, transform.rotation);
    }

       public void spawnRainbowBloon(){
        Instantiate(rainbowBloon, transform.position, transform.rotation);
    }

        public void spawnLeadBloon(){
        Instantiate(leadBloon, transform.position, transform.rotation);
    }

         public void spawnCeramicBloon(){
        Instantiate(ceramicBloon, transform.position, transform.rotation);
    }

         public void spawnBossBloon(){
        Instantiate(bossBloon, transform.position, transform.rotation);
    }
    
    /// <summary>
    /// Moab and fortified Moab go through the same unchecked instantiation as the plain bloons; no
    /// extra spacing or limit is applied here.
    /// </summary>
    public void spawnMoab(){
        Instantiate(moab, transform.position, transform.rotation);
    }

    public void spawnFortifiedMoab(){
        Instantiate(fortifiedMoab, transform.position, transform.rotation);
    }
    public void spawnCamoBloon(){
        Instantiate(camoBloon, transform.position, transform.rotation);
    }
    public void spawnCookieBloon(){
        Instantiate(cookieBloon, transform.position, transform.rotation);
    }
    public void spawnFireBloon(){
        Instantiate(fireBloon, transform.position, transform.rotation);
    }
    public void spawnIceBloon(){
        Instantiate(IceBloon, transform.position, transform.rotation);
    }
    public void spawnWeakeningBloon(){
        Instantiate(weakeningBloon, transform.position, transform.rotation);
    }
    public void spawnInfectedBloon(){
        Instantiate(infectedBloon, transform.position, transform.rotation);
    }
}
