/*
 * Lists the tournament stages in server order. ArenaController compares stages with <= and reads
 * the bracket size from the third underscore-separated part of a stage's name, so both the order
 * and the names carry meaning.
 */
namespace Arena
{
    // Stages of the arena tournament, in the order the server runs them.
    public enum ArenaState
    {
        /// <summary>
        /// Round parsing: Arena_State_32_Forbid yields 32, while Arena_State_Apply_Begin has no
        /// number there and yields 0.
        /// </summary>
        Arena_State_None = 0,
        Arena_State_Apply_Begin,
        Arena_State_Audition_Confirm,
        Arena_State_Audition_Empty,
        Arena_State_Audition_Begin,
        Arena_State_Audition_End,
        Arena_State_Guess_Begin,
        Arena_State_32_Forbid,
        Arena_State_32_Confirm,
        Arena_State_32_Begin,
        Arena_State_32_End,
        Arena_State_16_Forbid,
        Arena_State_16_Confirm,
        Arena_State_16_Begin,
        Arena_State_16_End,
        Arena_State_8_Empty,
        Arena_State_8_Forbid,
        Arena_State_8_Confirm,
        Arena_State_8_Begin,
        Arena_State_8_End,
        Arena_State_4_Forbid,
        Arena_State_4_Confirm,
        Arena_State_4_Begin,
        Arena_State_4_End,
        Arena_State_3_Forbid,
        Arena_State_3_Confirm,
        Arena_State_3_Begin,
        Arena_State_3_End,
        Arena_State_2_Forbid,
        Arena_State_2_Confirm,
        Arena_State_2_Begin,
        Arena_State_2_End,
        Arena_State_Reward
    }

    public delegate void ConfirmOver();
}
