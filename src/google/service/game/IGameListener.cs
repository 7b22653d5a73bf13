using UnityEngine;

namespace google.service.game
{
    /// <summary>
    /// Receives game service events, with an integer result code and string event data.
    /// </summary>
    internal interface IGameListener
    {
        void onGameEvent(int result_code, string eventName,string eventData);
        
    }
}
