/*
 * Serializable data for one building's construction needs: up to three resource and quantity
 * pairs, an optional prerequisite building, its game area and its current worker count.
 */
using FMOD.Studio;
using FMODUnity;
using UnityEngine;

[System.Serializable]
public class Buildings
{
    public int numberOfResourcesRequired;
    public Resource buildingResource1;
    public int quantity1;
    public Resource buildingResource2;
    public int quantity2;
    public Resource buildingResource3;
    public int quantity3;
    public bool isAnotherBuildingARequirement;
    public Building requiredBuilding;
    public GameArea buildingArea;
    public int numberOfCurrentWorkers;
    
}
