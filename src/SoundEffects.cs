/*
 * Names the sounds passed to AudioController.playSoundEffect; card and shop buttons use btnSound.
 */
using UnityEngine;

public enum SoundEffects
{
    GameMusic,
    btnSound,
    BuildSound,
    errorsound
}
