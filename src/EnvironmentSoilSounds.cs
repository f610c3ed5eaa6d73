/*
 * Picks one of four soil sound names for nourish or normal events and passes it with a world
 * position to RecyclingCentre.CreateNew. Each kind keeps its own static last pick, so neither
 * plays the same sound twice in a row.
 */
using UnityEngine;
using HutongGames.PlayMaker;


public static class EnvironmentSoilSounds
{
    /// <summary>
    /// Previous nourish pick; it starts at 0, so the first call never gets the repeat bump.
    /// </summary>
    static int lastSound;
    static int currentNormalSound;
    static int lastNormalSound;
    public static void PlayNourishSound(Vector3 position)
    {
        // Integer Random.Range excludes its maximum, so this rolls 1 to 3. A repeat of the last
        // pick is bumped by one, e.g. last 3 and roll 3 gives 4.
        currentSound = Random.Range(1,4);
        if(lastSound == currentSound)
        {
            currentSound++;
        }
          
        if(currentSound > 4)
        {
            currentSound = 1;
        }

        if(currentSound == 1)
        {

            RecyclingCentre.CreateNew("RC_SoilSound1", position);
        }
        else if(currentSound ==2)
        {
            RecyclingCentre.CreateNew("RC_SoilSound2", position);
        }
        else if(currentSound ==3)
        {
            RecyclingCentre.CreateNew("RC_SoilSound3", position);
        }
        else if(currentSound ==4)
        {
            RecyclingCentre.CreateNew("RC_SoilSound4", position);
        }
        lastSound = currentSound;

    }

    /// <summary>
    /// Same no-repeat scheme as PlayNourishSound, with separate state.
    /// </summary>
    public static void PlayNormalSound(Vector3 position)
    {
        currentNormalSound = Random.Range(1,4);
        if(lastNormalSound == currentNormalSound)
        {
            currentNormalSound++;
        }


        if(currentNormalSound > 4)
        {
            currentNormalSound = 1;
        }

        if(currentNormalSound == 1)
        {

            RecyclingCentre.CreateNew("RC_SoilSoundNormal1", position);
        }
        else if(currentNormalSound ==2)
        {
            RecyclingCentre.CreateNew("RC_SoilSoundNormal2", position);
        }
        else if(currentNormalSound ==3)
        {
            RecyclingCentre.CreateNew("RC_SoilSoundNormal3", position);
        }
        else if(currentNormalSound ==4)
        {
            RecyclingCentre.CreateNew("RC_SoilSoundNormal4", position);
        }
        
        lastNormalSound = currentNormalSound;

    }

    /// <summary>
    /// Used only by PlayNourishSound and overwritten on every call.
    /// </summary>
    static int currentSound = 0;

}
