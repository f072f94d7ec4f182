/*
 * Inspector references that let balls and lives reach the pachinko score, trigger and spring data
 * through one object.
 */
using UnityEngine;

public class PatchinkoController : MonoBehaviour
{
    public PatchinkoScore patchinkoScore;
    public PatchinkoBola patchinkoBola;
    public PatchinkoLifes patchinkoLifes;
    public PatchinkoTrigger patchinkoTrigger;
    public PatchinkoSpringData patchinkoSpringData;
}
