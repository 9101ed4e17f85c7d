/*
 * Keeps a static list of canvas objects, addressed by the order in which they were added, and
 * shows, hides or queries them by that index. addCanvas must run before the other methods because
 * it creates the list. A null object is not added, so each canvas added after it gets an index one
 * lower. Out-of-range indexes log an error while isDebugEnabled is true and yield null or false.
 */
using System.Collections.Generic;
using UnityEngine;

public static class CanvasManager
{
    static bool isDebugEnabled = true;
    static List<GameObject> canvasList;

    public static void addCanvas(GameObject canvasObj)
    {
        if (canvasList == null)
        {
            canvasList = new List<GameObject>();
        }
        if (canvasObj != null)
        {
            canvasList.Add(canvasObj);
        }
        else if (isDebugEnabled)
        {
            Debug.LogError("#### Canvas Object Empty Error ####");
        }
    }

    public static GameObject getCanvas(int canvasObjEnum)
    {
        // Valid indexes run from 0 to Count - 1; with three canvases added, index 3 logs an error
        // and returns null.
        if (canvasObjEnum < canvasList.Count && canvasObjEnum >= 0)
        {
            return canvasList[canvasObjEnum];
        }
        else if (isDebugEnabled)
        {
            Debug.LogError("#### Canvas Invalid Enum ####");
        }
        return null;
    }
    public static void enableCanvas(int canvasObjEnum, bool val)
    {
        if (canvasObjEnum < canvasList.Count && canvasObjEnum >= 0)
        {
            if (val)
            {
                canvasList[canvasObjEnum].SetActive(true);
            }
            else
            {
                canvasList[canvasObjEnum].SetActive(false);
            }
        }
        else if (isDebugEnabled)
        {
            Debug.LogError("#### Canvas Object Empty Error ####");
        }
    }

    public static bool isCanvasEnabled(int canvasObjEnum)
    {

        if (canvasObjEnum < canvasList.Count && canvasObjEnum >= 0)
        {
            return canvasList[canvasObjEnum].activeInHierarchy;
        }
        else if (isDebugEnabled)
        {
            Debug.LogError("#### Canvas Invalid Enum ####");
        }
        return false;
    }
}
