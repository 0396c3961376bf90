/*
 * Adds a settable gamerSid string to the ads ShowOptions, marked obsolete in favor of ShowOptions
 * itself.
 */
using System; 

namespace UnityEngine.Advertisements.Optional
{
    public class ShowOptionsExtended : ShowOptions{
        [Obsolete("Please use gamerSid on ShowOptions instead of ShowOptionsExtended")]
        public string gamerSid{	get;set; }
    }//class
}//ns
