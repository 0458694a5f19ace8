/*
 * Finds lamp, buoy and map-light markers in the scene by name, spawns a light prefab at each one,
 * and keeps every spawned Light so TurnLights can switch them together. Start must run first: it
 * may swap in the advanced prefabs from a saved setting, gathers the markers into five lists, and
 * only then calls createLights, which reads those lists and fills Allthelights.
 */
using System.Collections.Generic;
using UnityEngine;

public class CreateLights : MonoBehaviour
{
    /// <summary>
    /// Unity serializes public fields, so these counts are defaults the Inspector can replace. The
    /// counting loops in Start run from 1 to one below the count, so 132 gives 131 lookups.
    /// </summary>
    public int MountainNumber = 132;

    private List<Transform> MountainLighterList = new List<Transform>();

    public int CityNumber = 116;
    public int CityNumber2 = 88;
    public int BuildingNumber = 2;
    public int MapLightNumber;
    private List<Transform> CityLighterList = new List<Transform>();
    private List<Transform> CityLighterList1 = new List<Transform>();
    private List<Transform> CityLighterList2 = new List<Transform>();
    private List<Transform> PropsLighterList = new List<Transform>();
    private List<Transform> MapLighterList = new List<Transform>();

    public GameObject mainLight;
    public GameObject cityLightMain;
    public GameObject propsLightMain;
    public GameObject mapLightMain;
    public GameObject mainLight_ADVENCED;
    public GameObject cityLightMain_ADVENCED;
    public GameObject mapLightMain_ADVENCED;

    /// <summary>
    /// Filled only by createLights, so before Start has run TurnLights finds it empty and changes
    /// nothing.
    /// </summary>
    List<Light> Allthelights = new List<Light>();

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Sets every collected light to intensity 0 when status is false and to 15 when true; enabled
    /// state and other light settings are left as they are.
    /// </summary>
    public void TurnLights(bool status)
    {
        if(!status)
        {
            foreach (var lm in Allthelights)
            {
                lm.intensity = 0;
            }
        }
        else
        if(status)
        {
            foreach (var lm in Allthelights)
            {
                lm.intensity = 15;
            }
        }
    }
    /// <summary>
    /// Mountain lights stay at the marker's world position with no parent. The other lights are
    /// parented to their marker and then moved to a fixed local offset, so the offset follows the
    /// marker's rotation and scale. Each prefab needs a Light on its root object, because that
    /// component is what TurnLights adjusts.
    /// </summary>
    void createLights()
    {
        foreach (Transform i in MountainLighterList)
        {
            GameObject lightinstantiate = Instantiate(mainLight, i.position, Quaternion.identity);
            Allthelights.Add(lightinstantiate.GetComponent<Light>());
        }
        foreach (Transform i in CityLighterList)
        {
            GameObject lightinstantiate = Instantiate(cityLightMain, i.position, Quaternion.identity);
            lightinstantiate.name = "cityLight_a";
            lightinstantiate.transform.SetParent(i);
            lightinstantiate.transform.parent = i;
            // The offset is in the marker's local space and replaces the world position passed to
            // Instantiate.
            lightinstantiate.transform.localPosition = new Vector3(0, 7.94f, -1.38f);
            Allthelights.Add(lightinstantiate.GetComponent<Light>());
        }
        foreach (Transform i in CityLighterList1)
        {
            GameObject lightinstantiate = Instantiate(cityLightMain, i.position, Quaternion.identity);
            lightinstantiate.name = "cityLight_a";
            lightinstantiate.transform.SetParent(i);
            lightinstantiate.transform.parent = i;
            lightinstantiate.transform.localPosition = new Vector3(0, 7.94f, -1.38f);
            Allthelights.Add(lightinstantiate.GetComponent<Light>());
        }
        foreach (Transform i in CityLighterList2)
        {
            GameObject lightinstantiate = Instantiate(cityLightMain, i.position, Quaternion.identity);
            lightinstantiate.name = "cityLight_a";
            lightinstantiate.transform.SetParent(i);
            lightinstantiate.transform.parent = i;
            lightinstantiate.transform.localPosition = new Vector3(0, 7.94f, -1.38f);
            Allthelights.Add(lightinstantiate.GetComponent<Light>());
        }
        foreach (Transform i in PropsLighterList)
        {
            GameObject lightinstantiate = Instantiate(propsLightMain, i.position, Quaternion.identity);
            lightinstantiate.name = "Props_Buoy";
            lightinstantiate.transform.SetParent(i);
            lightinstantiate.transform.parent = i;
            lightinstantiate.transform.localPosition = new Vector3(0, 5.5f, 0f);
            Allthelights.Add(lightinstantiate.GetComponent<Light>());
        }
        foreach (Transform i in MapLighterList)
        {
            GameObject lightinstantiate = Instantiate(mapLightMain, i.position, Quaternion.identity);
            lightinstantiate.name = "mapLight_a";
            lightinstantiate.transform.SetParent(i);
            lightinstantiate.transform.parent = i;
            lightinstantiate.transform.localPosition = new Vector3(0, 5.01f, 0.526f);
            Allthelights.Add(lightinstantiate.GetComponent<Light>());
        }
    }
    void Start()
    {
        // PlayerPrefs returns 0 for a missing key, so without the saved setting the standard
        // prefabs stay. The swap has to happen before createLights; the buoy prefab has no
        // advanced variant.
        if(PlayerPrefs.GetInt("AdvencedLightings") == 1)
        {
            mainLight = mainLight_ADVENCED;
            cityLightMain = cityLightMain_ADVENCED;
            mapLightMain = mapLightMain_ADVENCED;
        }
        for (int i = 1; i < MountainNumber; i++)
        {
            // GameObject.Find returns one active object with this name, and renaming it right away
            // lets the next pass find a different one. If no object matches, Find gives null and
            // the next line throws.
            GameObject TheChildGameObject = GameObject.Find("Light");//Light
            MountainLighterList.Add(TheChildGameObject.GetComponent<Transform>());
            TheChildGameObject.name = "LIGHTA";
        }
        for (int i = 1; i < CityNumber; i++)
        {
            GameObject TheChildGameObject = GameObject.Find("lamp_mesh");//lamp_mesh
            CityLighterList.Add(TheChildGameObject.GetComponent<Transform>());
            TheChildGameObject.name = "lamp_mesh_changed1";
        }
        // Looks up lamp_mesh (1) through lamp_mesh (9).
        for (int i = 1; i < 10; i++)
        {
            GameObject TheChildGameObject = GameObject.Find("lamp_mesh (" + i + ")");//lamp_mesh
            CityLighterList1.Add(TheChildGameObject.GetComponent<Transform>());
            TheChildGameObject.name = "lamp_mesh_changed2";
        }
        for (int i = 1; i < CityNumber2; i++)
        {
            GameObject TheChildGameObject = GameObject.Find("lamp_mesh (" + i + ")");//lamp_mesh
            CityLighterList2.Add(TheChildGameObject.GetComponent<Transform>());
            TheChildGameObject.name = "lamp_mesh_changed3";
        }
        // Builds the names Props_Buoy_01 through Props_Buoy_08.
        for (int i = 1; i < 9; i++)
        {
            GameObject TheChildGameObject = GameObject.Find("Props_Buoy_0" + i + "");
            PropsLighterList.Add(TheChildGameObject.GetComponent<Transform>());
            TheChildGameObject.name = "Props@";
        }
        // Starts at 0, so a MapLightNumber of 3 finds Light (0), Light (1) and Light (2).
        for (int i = 0; i < MapLightNumber; i++)
        {
            GameObject TheChildGameObject = GameObject.Find("Light (" + i + ")");
            MapLighterList.Add(TheChildGameObject.GetComponent<Transform>());
            TheChildGameObject.name = "Light_Changeed";
        }
        // Must come after the gathering loops, because it only reads the lists they fill.
        createLights();
    }
}
