using System;
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Run-length encoding for logo data. A control byte with the top bit set means (low 7 bits +
    /// 1) copies of the next byte; a clear top bit means the next (value + 1) bytes are literals.
    /// </summary>
    public sealed class Co460DataCompression
    {
        private Co460DataCompression()
        {
            // just to be sure this class is not meant to be instantiated
        }
        

        public static byte[] CompressLogo(byte[] logo)
        {
            if (logo == null)
            {
                throw new ArgumentNullException("logo");
            }
            if (logo.Length == 0)
            {
                throw new ArgumentException("logo.Length");
            }
            
            // logo length is obviously the max length - assume all will be singles
            List<byte> res = new List<byte>(logo.Length);

            // make a list of singles - list must be cleared before next part begins
            List<byte> singles = new List<byte>();

            int repCount = 1;
            byte repVal = logo[0];
            byte currentVal = logo[0];

            for (int i = 1; i < logo.Length; i++)
            {
                currentVal = logo[i];
                // The cap of 127 keeps a run below 128, so MoveRepeated always emits a single
                // block, with control bytes from 0x81 to 0xFE.
                if (currentVal != repVal || repCount == 127)
                {
                    // different values OR max count of repeated bytes
                    // => write out the repeated value if counted more than one time
                    if (repCount > 1)
                    {
                        // first write out list of singles
                        if (singles.Count > 0)
                        {
                            // fill result list with buffer and clear buffer afterwards
                            MoveSingles(res, singles);
                            singles.Clear();
                        }
                        // fill result list with repeated and reset
                        MoveRepeated(res, repVal, repCount);
                    }
                    else
                    { 
                        // repCount == 1 => treat as single value
                        singles.Add(repVal);
                    }
                    repVal = currentVal;
                    repCount = 1;
                }
                else
                { 
                    // currentVal == repVal && repCount != 127
                    repCount++;
                }
            }

            // The loop never flushes the final run or the pending singles, so this step must stay.
            if (repCount > 1)
            {
                // first write out list of singles
                if (singles.Count > 0)
                {
                    // fill result list with buffer and clear buffer afterwards
                    MoveSingles(res, singles);
                    singles.Clear();
                }

                // fill result list with repeated and reset
                MoveRepeated(res, currentVal, repCount);
            }
            else
            { 
                // repCount == 1
                singles.Add(currentVal);
                MoveSingles(res, singles);
            }

            return res.ToArray();
        } 

        
        private static void MoveRepeated(List<byte> result, byte repeated, int repeatCount)
        {
            if (repeatCount == 0)
            {
                throw new ArgumentException("count of single bytes must not be 0!");
            }
            // iterate over (repeatCount / 128) use multiples of 128 - these can be... sent the maximum way
            int iterCount = repeatCount / 128;
            for (int i = 0; i < iterCount; i++)
            {
                // 128 repetitions - AND single value byte...
                result.Add(0xFF);
                result.Add(repeated);
            }

            // the rest we send as one block...
            int bufferCount = repeatCount - iterCount*128;
            if (bufferCount > 0)
            {
                // bufferCount repetitions - AND single value byte...
                result.Add((byte)((0x80)|(byte)(bufferCount - 1)));
                result.Add(repeated);
            }
        }

        private static void MoveSingles(List<byte> result, List<byte> singles)
        {
            if (singles.Count == 0)
            {
                throw new ArgumentException("count of single bytes must not be 0!");
            }

            // iterate over (singles.Count / 128) use multiples of 128 - these can be... sent the maximum way
            int iterCount = singles.Count/128;
            for (int i = 0; i < iterCount; i++)
            {
                // 127 means 128 literals follow. For example, 130 singles give 127 plus 128 bytes,
                // then 0x01 plus 2 bytes.
                result.Add((byte)127);
                for (int j = 0; j < 128; j++)
                {
                    result.Add(singles[(i * 128) + j]);
                }
            }

            // the rest we send as one block...
            int bufferCount = singles.Count - iterCount*128;
            if (bufferCount > 0)
            {
                result.Add((byte)(bufferCount-1));
                for (int i = 0; i < bufferCount; i++)
                {
                    result.Add(singles[(iterCount * 128) + i]);
                }
            }
        }
    }
}
