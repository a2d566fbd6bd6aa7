/*
 * Holds one snapshot of device readings, filled by ARF50.UpdateARF50Info, with all reference
 * fields created up front so a new instance has no null fields. Clone returns a deep copy so
 * holders of a clone do not share objects with the stored snapshot.
 */
using System;


namespace CynoMex
{
    // classe pour stocker les informations remontées par l'ARF50
    public class ARF50Info : System.ICloneable
    {
        /// <summary>
        /// Sizes of localData and remoteData, and so the loop bounds used when they are filled.
        /// </summary>
        public const uint NB_LOCAL_DEVICE = 16;
        public const uint NB_REMOTE_DEVICE = 16;

        public uint execTime;
        public uint execTimeMin;
        public uint execTimeMax;
        public globalInfo       gi = new globalInfo();
        public byte             nodeId;
        public DIG              DI = new DIG();
        public DIG              DO = new DIG();
        public ANA              AI = new ANA();
        public ANA              AO = new ANA();
        public String           mode = "";
        public dataDevice       thisDataDevice = new dataDevice();
        public dataDevice[]     remoteData = new dataDevice[NB_REMOTE_DEVICE];
        public dataDevice[]     localData = new dataDevice[NB_LOCAL_DEVICE];
        public String           modemVersion = "";
        public String           atState = "";
        public String           firmwareVersion = "";
        public String           extractConfigError = "";
        public String           debug = "";

        /// <summary>
        /// Fills both arrays with empty dataDevice objects, since new arrays hold only nulls.
        /// </summary>
        public ARF50Info()
        {
            for (int i = 0; i < this.remoteData.Length; i++)
            {
                this.remoteData[i] = new dataDevice();
            }
            for (int i = 0; i < this.localData.Length; i++)
            {
                this.localData[i] = new dataDevice();
            }
        }


        #region ICloneable Members
        /// <summary>
        /// MemberwiseClone copies the numbers, nodeId and strings; every object field is then
        /// replaced by its own Clone, and ConvertAll makes new arrays of cloned devices.
        /// </summary>
        public object Clone()
        {
            // clone les informations de la classe
            ARF50Info ret = (ARF50Info)this.MemberwiseClone();

            // clone les objets
            ret.gi = (globalInfo)this.gi.Clone();
            ret.DI = (DIG)this.DI.Clone();
            ret.AI = (ANA)this.AI.Clone();
            ret.DO = (DIG)this.DO.Clone();
            ret.AO = (ANA)this.AO.Clone();
            ret.thisDataDevice = (dataDevice)this.thisDataDevice.Clone();

            // clone les tableaux
            ret.remoteData = Array.ConvertAll(this.remoteData, device => (dataDevice)device.Clone());
            ret.localData  = Array.ConvertAll(this.localData, device => (dataDevice)device.Clone());

            return ret;
        }
        #endregion
    }




}
