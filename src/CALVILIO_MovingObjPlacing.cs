/*
 * Places vehicles described by CALVILIO_ObjInfo entries and later removes them.
 * MovingObjInstantiating loads four vehicle prefabs from Resources and creates one copy of each at
 * (300, -100, 300). These copies serve as templates that MovObjPlaceAtRuntime clones, so
 * MovingObjInstantiating must run first. Each clone goes into the shared static MovObjList and may
 * be given a non-looping positional sound; it is then named, tagged and layered. MovObjDestruction
 * destroys the clones and empties the list, while the templates remain.
 */
using System.Collections.Generic;
using UnityEngine;

public class CALVILIO_MovingObjPlacing : MonoBehaviour
{
    public static GameObject Car_Taxi;
    public static GameObject Car_Cop;
    public static GameObject Car_FoodVan;
    public static GameObject Car_IceVan;

    public static GameObject prefab = null;

    public static List<GameObject> MovObjList = new List<GameObject>();

    public static void MovingObjInstantiating()
    {
        Vector3 position = new Vector3(300f, -100f, 300f);
        Car_Taxi       = Instantiate(Resources.Load("Objects/Car_Taxi"), position, Quaternion.identity) as GameObject;
        Car_Cop        = Instantiate(Resources.Load("Objects/Car_Cop"), position, Quaternion.identity) as GameObject;                
        Car_FoodVan    = Instantiate(Resources.Load("Objects/Car_FoodVan"), position, Quaternion.identity) as GameObject;
        Car_IceVan     = Instantiate(Resources.Load("Objects/Car_IceVan"), position, Quaternion.identity) as GameObject;
    }
    public static void MovObjPlaceAtRuntime(ref List<CALVILIO_ObjInfo> objData)
    {
        for (int i = 0; i < objData.Count; ++i)
        {
            int objid = objData[i].objID;
            // IDs 400 to 403 pick the cop car, food van, taxi and ice van templates, in that
            // order.
            switch (objid)
            {
                case 400:
                    prefab = Car_Cop;
                    break;

                case 401:
                    prefab = Car_FoodVan;
                    break;


                case 402:
                    prefab = Car_Taxi;
                    break;

                case 403:
                    prefab = Car_IceVan;
                    break;

            }
            // The clone is placed at the entry's VehicleAnimPoint and turned about Y by objRot.z.
            // Inserting at index i keeps it at MovObjList[i], even if clones from an earlier call
            // are still listed.
            MovObjList.Insert(i, Instantiate(prefab, new Vector3(objData[i].VehicleAnimPoint.x, objData[i].VehicleAnimPoint.y, objData[i].VehicleAnimPoint.z), Quaternion.Euler(0, (objData[i].objRot.z), 0)));

            // A sound source is added only when pHero.nSound is 0; the food van and the taxi share
            // one clip.
            if (CALVILIO_GameView.pHero.nSound == 0)
            {
                MovObjList[i].AddComponent<AudioSource>();
                switch (objData[i].objID)
                {
                    case 400:
                        {
                            MovObjList[i].GetComponent<AudioSource>().clip = CALVILIO_GameView.pHero._AudioClips[20];
                        }
                        break;

                    case 401:
                    case 402:
                        {
                            MovObjList[i].GetComponent<AudioSource>().clip = CALVILIO_GameView.pHero._AudioClips[17];
                        }
                        break;
                    case 403:
                        {
                            MovObjList[i].GetComponent<AudioSource>().clip = CALVILIO_GameView.pHero._AudioClips[19];
                        }
                        break;
                }
                // Fully 3D sound with linear falloff between 4 and 6 units, at 0.6 volume, played
                // once.
                MovObjList[i].GetComponent<AudioSource>().rolloffMode = AudioRolloffMode.Linear;
                MovObjList[i].GetComponent<AudioSource>().spatialBlend = 1f;
                MovObjList[i].GetComponent<AudioSource>().minDistance= 4f;
                MovObjList[i].GetComponent<AudioSource>().maxDistance= 6f;
                MovObjList[i].GetComponent<AudioSource>().volume = 0.6f;
                MovObjList[i].GetComponent<AudioSource>().loop = false;
                MovObjList[i].GetComponent<AudioSource>().Play();

            }

            // The name becomes the ID as text, for example "402" for a taxi.
            MovObjList[i].name = objData[i].objID.ToString();
            MovObjList[i].tag = CALVILIO_Constants.Tag_DynamicObj;
            MovObjList[i].layer = LayerMask.NameToLayer(CALVILIO_Constants.layer_CollisionCheck);
        }
    }

    public static void MovObjDestruction()
    {

        // Unity destroys these objects at the end of the frame, but the list is cleared at once so
        // it no longer holds them.
        foreach (GameObject each in MovObjList)
        {
            Destroy(each);
        }

        MovObjList.Clear();


    }

   
}
