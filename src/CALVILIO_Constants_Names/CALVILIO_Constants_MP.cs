/*
 * Holds a button callback interface, whose OnButtonClick receives the pressed CALVILIO_Button, and
 * four enums whose members take integer values in declaration order.
 */
using CALVILIO_Utility_Classes;
using Photon.Realtime;
using UnityEngine;

using Random = UnityEngine.Random;

namespace CALVILIO_Constants_Names
{
    /// <summary>
    /// Implemented by anything that reacts to CALVILIO_Button presses.
    /// </summary>
    public interface ButtonClickListner
    {
        void OnButtonClick(CALVILIO_Button button);
    }

    public enum BGM
    {
        BG_Matrix,
        BG_ChaseAction,
        BG_HybridTension,
        BG_Chase,
        BG_Menu
    }

    public enum ActionState_AI
    {
        ActionState_None,
        ActionState_WaitingToDie,
        ActionState_Died
    }

    
    public enum ActionType
    {
        /// <summary>
        /// SEND is pinned to 0, so ASKFOR is 1 and TURN is 2.
        /// </summary>
        SEND = 0,
        ASKFOR,
        TURN
    }

    public enum BringBackItems
    {
        Hat,
        Cooler,
        Ring,
        Pendant,
        Carcanet,
        Torc,
        Necklace
    }
}
