/*
 * Adds nothing to MScene; MFinish derives from it.
 */
using UnityEngine;

public class MPopup : MScene
{

}
