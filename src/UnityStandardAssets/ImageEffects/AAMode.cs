/*
 * Anti-aliasing technique options; Unity saves enum fields as integers, so renumbering changes
 * saved selections.
 */
using UnityEngine;
using UnityEngine.Serialization;

namespace UnityStandardAssets.ImageEffects
{
    public enum AAMode
    {
        FXAA2 = 0,
        FXAA3Console = 1,
        FXAA1PresetA = 2,
        FXAA1PresetB = 3,
        NFAA = 4,
        SSAA = 5,
        DLAA = 6,
    }
}
