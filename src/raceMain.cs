/*
 * Runs a horse race scene: one second after the object is enabled, every horse gets startRace and
 * a random speed from 4.5 to 5.2, the start doors swap to open and the camera helper starts. Each
 * frame the horse array is re-sorted, and C switches between a cinematic camera and the main one
 * until endRace is set. imageResult shows the sprite for mainlogic.resultNum.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using System.Linq;
using UnityEngine.UI;

public class raceMain : MonoBehaviour
{
    public int winner;
    public horseSpeed[] horsespeed;
    public horseSpeed[] horsespeedRef;
    public Transform[] textNums;
    public horseSpeed horsespeedOne;
    public Animator camShake;
    public GameObject[] material;
    public Animator[] anims, jocAnims;
    public cameraHelp one;
    public GameObject cineCamera;
    public Camera cam;
    public bool endRace,cineBool;
    public Image finalImage;
    public Sprite[] ims;
    public GameObject finalObj, closedDoors,OpenDoors;
    public mainLogicATwo2 mainlogic;
    private void OnEnable()
    {
        StartCoroutine(startFunc());
       
    }
    public void endRaceFunc()
    {
        cineCamera.SetActive(false);
        cam.enabled = true;
    }
    public void cineCameraFunc()
    {
        UnityEngine.Debug.Log("run???");
        cineBool = !cineBool;
        
        if (cineBool)
        {
            cineCamera.SetActive(true);
            cam.enabled = false;
            camShake.Play("droneview");
        }
        else
        {
            cineCamera.SetActive(false);
            cam.enabled = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Sorted by descending squared distance from the world origin, so horsespeed[0] is the
        // horse farthest from it in each frame; horsespeedRef keeps its own order.
        horsespeed = horsespeed.OrderByDescending(d => d.transform.position.sqrMagnitude).ToArray();
        if (Input.GetKeyDown(KeyCode.C) && !endRace)
        {
            cineCameraFunc();
        }
    }
    public void imageResult()
    {
        finalObj.SetActive(true);
        finalImage.sprite = ims[mainlogic.resultNum];
    }
    IEnumerator startFunc()
    {
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < horsespeed.Length; i++)
        {
            horsespeed[i].startRace = true;
            horsespeed[i].speed = Random.Range(4.5f, 5.2f);
        }
        OpenDoors.SetActive(true);
        closedDoors.SetActive(false);
        one.startRace = true;
    }
}
