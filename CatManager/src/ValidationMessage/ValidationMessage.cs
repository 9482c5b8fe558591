/*
 * Drives a validation run on a connected unit over USB: it switches the unit's hardware, reads
 * stored calibration values, starts a test tone, measures the tone on two ADC channels and
 * compares the new readings with the stored ones. Each private helper builds one command in the
 * message buffers inside the static UsbInterface, sends it and reads the response. The helpers
 * must therefore run one after another, and each must finish before the next one resets the
 * buffers. The public Send calls them in a fixed order, with short sleeps between steps, fills the
 * caller's ValidationFrequencyData and sets its Status from three ratio checks. Every helper
 * returns the SendCommand result, where 0 means success, and Send stops at the first nonzero
 * result, posting a localized error through SytemMessageData.
 */
using System;
using CatCommon.UsbInterface;
using CatManager.ValidationForm;
using CatCommon.ExceptionLog;
using CatManager.SystemMessageData;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;
using CatCommon.LanguageData;

namespace CatManager.ValidationMessage
{
    /// <summary>
    /// Holds no state of its own: the constructor does nothing and every value passes through
    /// arguments, locals and the static UsbInterface buffers, so separate instances still share
    /// those buffers.
    /// </summary>
    public class ValidationMessage
    {
        #region Constants

        /// <summary>
        /// Each calibration read in Send adds an Ecal offset to this base, giving 0x0B0600 for the
        /// low-frequency block and 0x0B0640 for the high-frequency block.
        /// </summary>
        private const int CAT4_CAL_SECTOR_START = (0x0B0000);       // Start address of first Cal sector in CAT4
        private const int ECAL_DATA_LF_ADDR = 0x00000600;           // Offset for LF Ecal data
        private const int ECAL_DATA_HF_ADDR = 0x00000640;           // Offset for HF Ecal data

        #endregion

        #region Enumerations

        /// <summary>
        /// Chooses the path in Send. High uses the mixer, ADC channels 3 and 4 and the HIGH limit
        /// records. Low switches the mixer off and uses channels 1 and 2 and the LOW records.
        /// </summary>
        public enum Frequency : byte
        {
            Low = 0,
            High = 1
        }

        /// <summary>
        /// Cast to byte and sent as the mode word by SendSwitchAccessoryGain, so Low sends 0, High
        /// sends 1 and Undefined sends 2. Send passes only High.
        /// </summary>
        public enum Gain : byte
        {
            Low = 0,
            High = 1,
            Undefined = 2
        }

        /// <summary>
        /// Built by casting the raw word read from calibration flash, so any stored number becomes
        /// a value here, including numbers outside 0 to 2. The order is the reverse of Gain: High
        /// is 0 and Low is 1, which Send relies on when it tests the byte value against 0.
        /// </summary>
        public enum HighLow : byte
        {
            High = 0,
            Low = 1,
            Undefined = 2
        }

        /// <summary>
        /// Passed as an int in the mixer parameters. Send always passes THREEWR, so the word sent
        /// is 0.
        /// </summary>
        public enum ThreeWR_Square : int
        {
            THREEWR = 0,
            SQUAREWAVE = 1,
            UNDEFINED = 2
        }

        #endregion

        #region Public Methods

        public ValidationMessage()
        {
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sends VALIDATION_SWITCH_TX with mode 1 to the TX group. In every helper, word 0 of the
        /// command equals the number of words written (here indices 0 to 4, so 5). Word 1 holds the
        /// same number the console line reports as the expected response length, word 2 holds the
        /// message ID, the parameters follow, and the last word is the group ID.
        /// </summary>
        private int SendTop()
        {
            int nResult = 0;

            try
            {
                // Reset the command buffer
                UsbInterface.ResetMessageBuffers();

                // Set the mesage CGID, SGID and message ID
                UsbInterface.InitCommandMessage();

                // Set the command message CGID, SGID and message ID
                UsbInterface.InitResponseMessage();

                // Mode is the only parameter, and SendTop takes no arguments, so this value is
                // fixed at 1.
                UInt32 Mode = 0x00000001;

                // Set length of parameters in bytes

                UsbInterface.SetCommandMessage(0, (uint)5);
                UsbInterface.SetCommandMessage(1, (byte)3);
                UsbInterface.SetCommandMessage(2, (uint)UsbMessage.MESSAGE_IDS.VALIDATION_SWITCH_TX);
                UsbInterface.SetCommandMessage(3, Mode);
                UsbInterface.SetCommandMessage(4, (uint)UsbInterface.CAT4_GROUP_ID.TX);

                // A nonzero SendCommand result is returned at once, and the response is not read.
                nResult = UsbInterface.SendCommand();
                if (nResult != 0)
                {
                    return nResult;
                }

                // Response word 0 holds the response length. In this and every other helper it is
                // only written to the console, so a length other than the expected one does not
                // change the result.
                UInt32 nResponseLength = UsbInterface.GetResponseMessage(0);

                String Message = String.Format("Response Length = {0}, Expected Length = {1}", nResponseLength, 3);
                Console.WriteLine(Message);

            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than rethrown. The method then returns whatever
                // nResult held, which is 0 if the throw came before SendCommand returned.
                ExceptionLog.Instance.Write("ValidationMessage.SendTop", ex);
            }

            return nResult;
        }

        /// <summary>
        /// Sends VALIDATION_SWITCH_LO to the LF_RX group, with the gain as the single parameter.
        /// </summary>
        private int SendSwitchAccessoryGain(Gain gain)
        {
            int nResult = 0;

            try
            {
                // Reset the command buffer
                UsbInterface.ResetMessageBuffers();

                // Set the mesage CGID, SGID and message ID
                UsbInterface.InitCommandMessage();

                // Set the command message CGID, SGID and message ID
                UsbInterface.InitResponseMessage();

                // The enum's byte value widened to 32 bits, so Gain.High becomes 1.
                UInt32 Mode = (byte)gain;

                // Set length of parameters in bytes

                UsbInterface.SetCommandMessage(0, (uint)5);
                UsbInterface.SetCommandMessage(1, (byte)3);
                UsbInterface.SetCommandMessage(2, (uint)UsbMessage.MESSAGE_IDS.VALIDATION_SWITCH_LO);
                UsbInterface.SetCommandMessage(3, Mode);
                UsbInterface.SetCommandMessage(4, (uint)UsbInterface.CAT4_GROUP_ID.LF_RX);

                nResult = UsbInterface.SendCommand();
                if (nResult != 0)
                {
                    return nResult;
                }

                UInt32 nResponseLength = UsbInterface.GetResponseMessage(0);

                String Message = String.Format("Response Length = {0}, Expected Length = {1}", nResponseLength, 3);
                Console.WriteLine(Message);

                return nResult;

            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ValidationMessage.SendSwitchAccessoryGain", ex);
            }

            return nResult;
        }

        /// <summary>
        /// Sends the three mixer settings to the LO_TX group, so word 0 is 7. Each int is cast to
        /// UInt32 as it stands.
        /// </summary>
        private int SendMixerParameters(int nPreScaler, int nHighSide_LowSide, int n3W_Square)
        {
            int nResult = 0;

            try
            {
                // Reset the command buffer
                UsbInterface.ResetMessageBuffers();

                // Set the mesage CGID, SGID and message ID
                UsbInterface.InitCommandMessage();

                // Set the command message CGID, SGID and message ID
                UsbInterface.InitResponseMessage();

                // Set length of parameters in bytes

                UsbInterface.SetCommandMessage(0, (uint)7);
                UsbInterface.SetCommandMessage(1, (byte)3);
                UsbInterface.SetCommandMessage(2, (uint)UsbMessage.MESSAGE_IDS.VALIDATION_MIXER_SETTINGS);
                UsbInterface.SetCommandMessage(3, (UInt32)nPreScaler);
                UsbInterface.SetCommandMessage(4, (UInt32)nHighSide_LowSide);
                UsbInterface.SetCommandMessage(5, (UInt32)n3W_Square);
                UsbInterface.SetCommandMessage(6, (uint)UsbInterface.CAT4_GROUP_ID.LO_TX);

                nResult = UsbInterface.SendCommand();
                if (nResult != 0)
                {
                    return nResult;
                }

                UInt32 nResponseLength = UsbInterface.GetResponseMessage(0);

                String Message = String.Format("Response Length = {0}, Expected Length = {1}", nResponseLength, 3);
                Console.WriteLine(Message);

            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ValidationMessage.SendMixerParameters", ex);
            }

            return nResult;
        }

        /// <summary>
        /// Reads one 32-bit word at a flash address through the LF_RX group. Word 1 is 4 here
        /// because the reply carries one data word, at response index 3, which is copied into
        /// u32Value. On a nonzero send result or an exception, u32Value keeps the caller's value,
        /// so the caller must check the return before using it.
        /// </summary>
        private int ReadValue(UInt32 u32Address, ref UInt32 u32Value)
        {
            int nResult = 0;

            try
            {
                // Reset the command buffer
                UsbInterface.ResetMessageBuffers();

                // Set the mesage CGID, SGID and message ID
                UsbInterface.InitCommandMessage();

                // Set the command message CGID, SGID and message ID
                UsbInterface.InitResponseMessage();

                // Set length of parameters in bytes

                UsbInterface.SetCommandMessage(0, (uint)5);
                UsbInterface.SetCommandMessage(1, (byte)4);
                UsbInterface.SetCommandMessage(2, (uint)UsbMessage.MESSAGE_IDS.READ_VALUE);
                UsbInterface.SetCommandMessage(3, u32Address);
                UsbInterface.SetCommandMessage(4, (uint)UsbInterface.CAT4_GROUP_ID.LF_RX);

                nResult = UsbInterface.SendCommand();
                if (nResult != 0)
                {
                    return nResult;
                }

                UInt32 nResponseLength = UsbInterface.GetResponseMessage(0);

                String Message = String.Format("Response Length = {0}, Expected Length = {1}", nResponseLength, 4);
                Console.WriteLine(Message);

                u32Value = UsbInterface.GetResponseMessage(3);

            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ValidationMessage.ReadValue", ex);
            }

            return nResult;
        }

        /// <summary>
        /// Sends VALIDATION_SELFTEST to the HF_RX group with a divisor and an on/off word. Send
        /// uses (Divisor, 1) to start the tone and (9375, 0) to stop it.
        /// </summary>
        private int SendSelfTest(UInt32 u32Divisor, UInt32 u32OnOff)
        {
            int nResult = 0;

            try
            {
                // Reset the command buffer
                UsbInterface.ResetMessageBuffers();

                // Set the mesage CGID, SGID and message ID
                UsbInterface.InitCommandMessage();

                // Set the command message CGID, SGID and message ID
                UsbInterface.InitResponseMessage();

                // Set length of parameters in bytes

                UsbInterface.SetCommandMessage(0, (uint)6);
                UsbInterface.SetCommandMessage(1, (byte)3);
                UsbInterface.SetCommandMessage(2, (uint)UsbMessage.MESSAGE_IDS.VALIDATION_SELFTEST);
                UsbInterface.SetCommandMessage(3, u32Divisor);
                UsbInterface.SetCommandMessage(4, u32OnOff);
                UsbInterface.SetCommandMessage(5, (uint)UsbInterface.CAT4_GROUP_ID.HF_RX);

                nResult = UsbInterface.SendCommand();
                if (nResult != 0)
                {
                    return nResult;
                }

                UInt32 nResponseLength = UsbInterface.GetResponseMessage(0);

                String Message = String.Format("Response Length = {0}, Expected Length = {1}", nResponseLength, 3);
                Console.WriteLine(Message);
            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ValidationMessage.SendSelfTest", ex);
            }

            return nResult;
        }

        /// <summary>
        /// Takes no parameters, so word 0 is 4, and sends VALIDATION_MIXER_OFF to the TX group.
        /// </summary>
        private int SendMixerOff()
        {
            int nResult = 0;

            try
            {
                // Reset the command buffer
                UsbInterface.ResetMessageBuffers();

                // Set the mesage CGID, SGID and message ID
                UsbInterface.InitCommandMessage();

                // Set the command message CGID, SGID and message ID
                UsbInterface.InitResponseMessage();

                // Set length of parameters in bytes

                UsbInterface.SetCommandMessage(0, (uint)4);
                UsbInterface.SetCommandMessage(1, (byte)3);
                UsbInterface.SetCommandMessage(2, (uint)UsbMessage.MESSAGE_IDS.VALIDATION_MIXER_OFF);
                UsbInterface.SetCommandMessage(3, (uint)UsbInterface.CAT4_GROUP_ID.TX);

                nResult = UsbInterface.SendCommand();
                if (nResult != 0)
                {
                    return nResult;
                }

                UInt32 nResponseLength = UsbInterface.GetResponseMessage(0);

                String Message = String.Format("Response Length = {0}, Expected Length = {1}", nResponseLength, 3);
                Console.WriteLine(Message);

                // Response word 3 is printed to the console but not returned or checked.
                UInt32 nResponse = UsbInterface.GetResponseMessage(3);

                Message = String.Format("Response Data = {0}", nResponse);
                Console.WriteLine(Message);

            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ValidationMessage.SendMixerOff", ex);
            }

            return nResult;
        }

        /// <summary>
        /// Sets the test frequency through the LF_RX group. The float is turned into a 32-bit word
        /// by UsbMessage.ConvertToU32.
        /// </summary>
        private int SendFrequency(float fFrequency)
        {
            int nResult = 0;

            try
            {
                UInt32 u32Frequency = UsbMessage.ConvertToU32(fFrequency);

                // Reset the command buffer
                UsbInterface.ResetMessageBuffers();

                // Set the mesage CGID, SGID and message ID
                UsbInterface.InitCommandMessage();

                // Set the command message CGID, SGID and message ID
                UsbInterface.InitResponseMessage();

                // Set length of parameters in bytes

                UsbInterface.SetCommandMessage(0, (uint)5);
                UsbInterface.SetCommandMessage(1, (byte)3);
                UsbInterface.SetCommandMessage(2, (uint)UsbMessage.MESSAGE_IDS.VALIDATION_SET_FREQUENCY);
                UsbInterface.SetCommandMessage(3, u32Frequency);
                UsbInterface.SetCommandMessage(4, (uint)UsbInterface.CAT4_GROUP_ID.LF_RX);

                nResult = UsbInterface.SendCommand();
                if (nResult != 0)
                {
                    return nResult;
                }

                UInt32 nResponseLength = UsbInterface.GetResponseMessage(0);

                String Message = String.Format("Response Length = {0}, Expected Length = {1}", nResponseLength, 3);
                Console.WriteLine(Message);

            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ValidationMessage.SendFrequency", ex);
            }

            return nResult;
        }

        /// <summary>
        /// Tells the unit which ADC channel to sample, using VALIDATION_ADC_CHANNEL sent to LF_RX.
        /// SendLocate calls this first and then waits before fetching results.
        /// </summary>
        private int InitiateLocate(UInt32 u32AdcChannel)
        {
            int nResult = 0;

            try
            {
                // Reset the command buffer
                UsbInterface.ResetMessageBuffers();

                // Set the mesage CGID, SGID and message ID
                UsbInterface.InitCommandMessage();

                // Set the command message CGID, SGID and message ID
                UsbInterface.InitResponseMessage();

                // Set length of parameters in bytes

                UsbInterface.SetCommandMessage(0, (uint)5);
                UsbInterface.SetCommandMessage(1, (byte)3);
                UsbInterface.SetCommandMessage(2, (uint)UsbMessage.MESSAGE_IDS.VALIDATION_ADC_CHANNEL);
                UsbInterface.SetCommandMessage(3, u32AdcChannel);
                UsbInterface.SetCommandMessage(4, (uint)UsbInterface.CAT4_GROUP_ID.LF_RX);

                nResult = UsbInterface.SendCommand();
                if (nResult != 0)
                {
                    return nResult;
                }

                UInt32 nResponseLength = UsbInterface.GetResponseMessage(0);

                String Message = String.Format("Response Length = {0}, Expected Length = {1}", nResponseLength, 3);
                Console.WriteLine(Message);

                // Short pause after the channel command, before the caller's own longer wait.
                Thread.Sleep(10);

            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ValidationMessage.InitiateLocate", ex);
            }

            return nResult;
        }

        /// <summary>
        /// Selects the ADC channel, waits, then requests all results in one VALIDATION_SEND_RESULT
        /// command with a 17-word reply. It appends nNoOfLocates vectors to locateVector without
        /// clearing the list first. A nonzero result from InitiateLocate or SendCommand returns
        /// before anything is added.
        /// </summary>
        private int SendLocate(int nNoOfLocates, ref List<LocateVector> locateVector, int nAdcBank)
        {
            int nResult = 0;

            try
            {
                nResult = InitiateLocate((UInt32)nAdcBank);

                if (nResult != 0)
                {
                    return nResult;
                }

                // Wait for ADC acquisition
                    Thread.Sleep(1500);

                // Reset the command buffer
                UsbInterface.ResetMessageBuffers();

                // Set the mesage CGID, SGID and message ID
                UsbInterface.InitCommandMessage();

                // Set the command message CGID, SGID and message ID
                UsbInterface.InitResponseMessage();

                // Set length of parameters in bytes

                UsbInterface.SetCommandMessage(0, (uint)4);
                UsbInterface.SetCommandMessage(1, (byte)17);
                UsbInterface.SetCommandMessage(2, (uint)UsbMessage.MESSAGE_IDS.VALIDATION_SEND_RESULT);
                UsbInterface.SetCommandMessage(3, (uint)UsbInterface.CAT4_GROUP_ID.TX);

                nResult = UsbInterface.SendCommand();
                if (nResult != 0)
                {
                    return nResult;
                }

                UInt32 nResponseLength = UsbInterface.GetResponseMessage(0);

                String Message = String.Format("Response Length = {0}, Expected Length = {1}", nResponseLength, 17);
                Console.WriteLine(Message);

                // Data starts at response word 3, the same position ReadValue reads.
                int nOffset = 3;

                // With 10 locates, the magnitudes come from words 3 to 12 and the phases from
                // words 13 to 16, which fills the 17-word reply exactly. A count above 10 would
                // reach into the phase words.
                for (int index = 0; index < nNoOfLocates; index++)
                {
                    LocateVector locate = new LocateVector();
                    // Each vector gets its own magnitude word, converted by
                    // UsbMessage.ConvertToSingle.
                    UInt32 u32Values = UsbInterface.GetResponseMessage(nOffset + (index));
                    locate.CH1Magnitude = UsbMessage.ConvertToSingle(u32Values);
                    // The four phases come from the same fixed words for every vector and are
                    // stored without ConvertToSingle.
                    locate.CH1Phase = UsbInterface.GetResponseMessage(nOffset + 10);
                    locate.CH2Phase = UsbInterface.GetResponseMessage(nOffset + 11);
                    locate.CH3Phase = UsbInterface.GetResponseMessage(nOffset + 12);
                    locate.CH4Phase = UsbInterface.GetResponseMessage(nOffset + 13);

                    locateVector.Add(locate);
                }

                Thread.Sleep(10);

            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ValidationMessage.SendLocate", ex);
            }

            return nResult;
        }

        /// <summary>
        /// Runs one validation at the chosen frequency and writes Divisor, PreScalar, the old and
        /// new top and bottom results, and Status into freqData. A failing step posts an error and
        /// returns its nonzero result at once; freqData then keeps the fields set so far, and
        /// Status is left as it was. An exception is logged, and Send returns the last nResult,
        /// which can be 0 even though the run did not finish.
        /// </summary>
        public int Send(ValidationMessage.Frequency frequency, ref CatManager.ValidationForm.ValidationData.ValidationFrequencyData freqData)
        {
           
            String tag = string.Empty;
            int nResult = 0;

            try
            {
                // Steps run strictly in order, and each starts only after the previous one
                // returned 0.
                nResult = SendTop();
                if (nResult != 0)
                {
                    // Each error path looks up localized text by key, passes English text as the
                    // second argument, posts the text as an error and returns the step's result.
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorSwitchingUUTtoAerial", "Error Switching UUT to Aerial");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    return nResult;
                }

                // Wait for hardware to stabilise
                Thread.Sleep(20);

                // The accessory gain is always High for validation, whatever the frequency.
                nResult = SendSwitchAccessoryGain(ValidationMessage.Gain.High);
                if (nResult != 0)
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorSwitchingAccessoryGain", "Error Switching Accessory Gain");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    return nResult;
                }

                // Wait for hardware to stabilise
                Thread.Sleep(20);

                // The starting offset inside the calibration sector. It advances by 2 before each
                // of the next four reads.
                int nEcalDataOffset;

                if (frequency == Frequency.High)
                {
                    nEcalDataOffset = ECAL_DATA_HF_ADDR;     // 14 words
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ReadHighFrequencyData", "Reading High frequency Data");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Information);
                }
                else
                {
                    nEcalDataOffset = ECAL_DATA_LF_ADDR;    // 11 words
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ReadLowFrequencyData", "Reading Low Frequency Data");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Information);
                }

                // The number of magnitudes requested per SendLocate call, and the divisor for the
                // averages. SendLocate's word layout allows at most 10.
                const int NumberOfValidations = 10;

                UInt32 Divisor = 0;                         // Result of the reading in progress
                int PreScalar = 0;                          // Result of the reading in progress
                HighLow highLow = HighLow.Undefined;                 // Result of the reading in progress
                ThreeWR_Square threeWR_Square = ThreeWR_Square.THREEWR;     // Result of the reading in progress
                float OldTopResult = 0.0f;                     // Result of the reading in progress
                float OldBottomResult = 0.0f;                     // Result of the reading in progress
                UInt32 uReturnedData = 0;

                // The five reads take consecutive entries from the block. For High, the addresses
                // are 0x0B0640 for the divisor, 0x0B0642 for the prescaler, 0x0B0644 for high/low,
                // 0x0B0646 for the old top and 0x0B0648 for the old bottom. Low uses 0x0B0600 to
                // 0x0B0608 in the same order.
                nResult = ReadValue((UInt32)(CAT4_CAL_SECTOR_START + nEcalDataOffset), ref uReturnedData);
                if (nResult != 0)
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorReadingDivisor", "Error Reading Divisor");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    return nResult;
                }
                Divisor = uReturnedData;
                freqData.Divisor=Divisor;

                nEcalDataOffset += 0x02;

                nResult = ReadValue((UInt32)(CAT4_CAL_SECTOR_START + nEcalDataOffset), ref uReturnedData);
                if (nResult != 0)
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorReadingPreScalar", "Error Reading Pre Scalar");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    return nResult;
                }
                PreScalar = (int)uReturnedData;
                freqData.PreScalar = PreScalar;

                nEcalDataOffset += 0x02;

                nResult = ReadValue((UInt32)(CAT4_CAL_SECTOR_START + nEcalDataOffset), ref uReturnedData);
                if (nResult != 0)
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorReadingHighLowValue", "Error Reading High/Low Value");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    return nResult;
                }
                // highLow drives the mixer but, unlike the other four values, is not copied into
                // freqData.
                highLow = (HighLow)uReturnedData;

                nEcalDataOffset += 0x02;

                nResult = ReadValue((UInt32)(CAT4_CAL_SECTOR_START + nEcalDataOffset), ref uReturnedData);
                if (nResult != 0)
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorReadingTopResult", "Error Reading Top Result");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    return nResult;
                }
                // Both stored results are converted with UsbMessage.ConvertToSingle, the same
                // conversion SendLocate applies to the new magnitudes.
                OldTopResult = UsbMessage.ConvertToSingle(uReturnedData);
                freqData.OldTopResult = OldTopResult;

                nEcalDataOffset += 0x02;

                nResult = ReadValue((UInt32)(CAT4_CAL_SECTOR_START + nEcalDataOffset), ref uReturnedData);
                if (nResult != 0)
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorReadingBottomResult", "Error Reading Bottom Result");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    return nResult;
                }
                OldBottomResult = UsbMessage.ConvertToSingle(uReturnedData);
                freqData.OldBottomResult = OldBottomResult;

                // Calculate actual test frequency
                float fTestFrequency = (float)(75000000 / (Divisor + 0.5));

                // Send the command

                if (frequency == Frequency.High)
                {
                    // Initialise the mixer
                    nResult = SendMixerParameters(PreScalar, (byte)highLow, (int)threeWR_Square);
                    if (nResult != 0)
                    {
                        tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorSettingMixerParameters", "Error Setting Mixer Parameters");
                        SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                        return nResult;
                    }

                    // fTestFrequency above is computed in double as 75,000,000 / (Divisor + 0.5),
                    // so Divisor 100 gives about 746,268.7. The offset here is 12,500,000 /
                    // PreScalar, for example 500,000 for PreScalar 25. PreScalar 0 gives infinity,
                    // because float division does not throw.
                    float topFrequency = 12500000.0f / (float)PreScalar;
                    float FrequencyOut = 0.0f;

                    // highLow High (0) adds the offset and Low subtracts it, giving about
                    // 1,246,268.7 or 246,268.7 with the numbers above. Undefined, or any other
                    // stored value, matches neither test and leaves FrequencyOut at 0.
                    if ((byte)highLow == 0)
                    {
                        FrequencyOut = fTestFrequency + topFrequency;
                    }

                    if (highLow == HighLow.Low)
                    {
                        FrequencyOut = fTestFrequency - topFrequency;
                    }

                    // The high-frequency path sends the mixed frequency FrequencyOut, not
                    // fTestFrequency.
                    nResult = SendFrequency(FrequencyOut);
                    if (nResult != 0)
                    {
                        tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorSettingFrequency", "Error Setting Frequency") + " " + fTestFrequency.ToString();
                        SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                        return nResult;
                    }
                }
                else // Low Frequency
                {
                    // Switch mixer off
                    nResult = SendMixerOff();
                    if (nResult != 0)
                    {
                        tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorSettingMixerOff", "Error Setting Mixer Off");
                        SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                        return nResult;
                    }

                    // Wait for hardware to stabilise
                    Thread.Sleep(20);

                    // The low-frequency path sends the test frequency itself, with the mixer off
                    // and no offset.
                    nResult = SendFrequency(fTestFrequency);
                    if (nResult != 0)
                    {
                        tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorSettingFrequency", "Error Setting Frequency") + " " + fTestFrequency.ToString();
                        SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                        return nResult;
                    }
                }

                // Starts the self-test tone with the calibration divisor. The stop call after the
                // checks uses a fixed divisor instead.
                nResult = SendSelfTest(Divisor, 0x00000001);
                if (nResult != 0)
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorSwitchingSelfTestOn", "Error Switching Self Test On") + " " + fTestFrequency.ToString();
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    return nResult;
                }

                // Wait for hardware to stabilise
                Thread.Sleep(20);

                // Initialise the results
                float TopResult = 0;
                float BottomResult = 0;

                // Wait for filters to stabilise
                Thread.Sleep(1000);
                // Together with the one-second sleep before it, the run waits three seconds after
                // the tone starts before taking any measurement.
                Thread.Sleep(2000);

                // Top and bottom readings come from different ADC channels: 3 and 4 at high
                // frequency, 1 and 2 at low.
                int nTopAdcChannel = 0;
                int nBottomAdcChannel = 0;

                if (frequency == Frequency.High)
                {
                    nTopAdcChannel = 3;
                    nBottomAdcChannel = 4;
                }
                else
                {
                    nTopAdcChannel = 1;
                    nBottomAdcChannel = 2;
                }

                // Both limits default to 0.005 and are used as fractions around 1.0, so 0.005 lets
                // a new-to-old ratio lie between 0.995 and 1.005.
                float fEcertLimit = 0.005f;     // low limit for validation
                float fAbsoluteLimit = 0.005f;     // absolute validation limit

                string fieldValue=string.Empty; 
                string fieldName=string.Empty; 

                if (frequency == Frequency.High)
                {
                    // Any GetSystemRecord result other than -1 counts as found. fieldValue is
                    // parsed with the invariant culture, so a decimal point is expected whatever
                    // the machine's locale. A value that is not a number makes Convert.ToSingle
                    // throw, which ends Send in the catch block before any measurement.
                    if (CatCommon.WebServiceInterface.WebServiceInterface.Instance.GetSystemRecord("ABSOLUTE_HIGH_ECERT_LIMIT", ref fieldValue, ref fieldName) != -1)
                    {
                        // Absolute limit for high frequency
                        fAbsoluteLimit = Convert.ToSingle(fieldValue, CultureInfo.InvariantCulture);
                    }

                    if (CatCommon.WebServiceInterface.WebServiceInterface.Instance.GetSystemRecord("RATIO_HIGH_ECERT_LIMIT", ref fieldValue, ref fieldName) != -1)
                    {
                        // Ratio limit for high frequency
                        fEcertLimit = Convert.ToSingle(fieldValue, CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    if (CatCommon.WebServiceInterface.WebServiceInterface.Instance.GetSystemRecord("ABSOLUTE_LOW_ECERT_LIMIT", ref fieldValue, ref fieldName) != -1)
                    {
                        // Absolute limit for low frequency
                        fAbsoluteLimit = Convert.ToSingle(fieldValue, CultureInfo.InvariantCulture);
                    }

                    if (CatCommon.WebServiceInterface.WebServiceInterface.Instance.GetSystemRecord("RATIO_LOW_ECERT_LIMIT", ref fieldValue, ref fieldName) != -1)
                    {
                        // Ratio limit for low frequency
                        fEcertLimit = Convert.ToSingle(fieldValue, CultureInfo.InvariantCulture);
                    }
                }

                // Initialise the accumulators
                float acctop = 0.0f;
                // These hold the sums of the ten top and ten bottom magnitudes, which are turned
                // into averages at the end of the loop body.
                float accbottom = 0.0f;
                bool bPassed = false;
                // The iterator sets bPassed to true after the first pass, so the body runs exactly
                // once and count never stops the loop.
                for (int count = 0; count <= 5 && bPassed == false; bPassed = true, count++)
                {
                    // Collect the data
                    List<LocateVector> locateVector = new List<LocateVector>();

                    // A locate failure returns before Status is set and before the self-test stop
                    // command is sent.
                    nResult = SendLocate(NumberOfValidations, ref locateVector, nTopAdcChannel);
                    if (nResult != 0)
                    {
                        tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorSendingLocateMessage", "Error Sending Locate Message");
                        SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                        return nResult;
                    }

                    //Accumulate
                    foreach (LocateVector locate in locateVector)
                    {
                        acctop += locate.CH1Magnitude;
                    }

                    // The same list is reused for the bottom channel. Clearing it here matters
                    // because SendLocate appends rather than replaces.
                    locateVector.Clear();

                    nResult = SendLocate(NumberOfValidations, ref locateVector, nBottomAdcChannel);
                    if (nResult != 0)
                    {
                        tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorSendingLocateMessage", "Error Sending Locate Message");
                        SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                        return nResult;
                    }

                    foreach (LocateVector locate in locateVector)
                    {
                        accbottom += locate.CH1Magnitude;
                    }


                    // Calculate average
                    acctop = acctop / NumberOfValidations;
                    // Both sums are divided by NumberOfValidations. Because the body runs once,
                    // each result is the mean of ten magnitudes from one SendLocate call; ten top
                    // readings summing to 12.5 give 1.25.
                    accbottom = accbottom / NumberOfValidations;

                    locateVector.Clear();
                }
                
                TopResult=acctop;
                BottomResult=accbottom;

                // The new averages are stored before the checks, so they are kept even when a
                // later step fails.
                freqData.NewTopResult=TopResult;
                freqData.NewBottomResult=BottomResult;

                // If any divisor here is zero, the float result is infinity or NaN. A NaN lies
                // within no range, so that check reports a fail.
                float Top_Bottom_Ratio = TopResult / BottomResult;
                // The ratio of the stored calibration values; OldTop 2.0 and OldBottom 1.0 give
                // 2.0.
                float Top_Bottom_Ratio_Ecert1 = OldTopResult / OldBottomResult;

                // Verify against Top-Bottom Ecert
                bool ecertStatusRatio = false;

                // A pass means the new top/bottom ratio lies within fEcertLimit of the stored
                // ratio, relative to it. With a stored ratio of 2.0 and a limit of 0.005, a new
                // ratio of 2.008 gives 1.004 and passes, while 2.02 gives 1.01 and fails.
                if (!((Top_Bottom_Ratio / Top_Bottom_Ratio_Ecert1 >= 1.0f - fEcertLimit) && Top_Bottom_Ratio / Top_Bottom_Ratio_Ecert1 <= 1.0f + fEcertLimit))
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.FailEcertRatio", "eCert™ Ratio Fail");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    ecertStatusRatio = false;
                }
                else
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.PassEcertRatio", "eCert™ Ratio Pass");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Information);
                    ecertStatusRatio = true;
                }

                // The top check compares the new average with its stored value alone, using
                // fAbsoluteLimit as a fraction. A stored top of 2.000 with a new 2.012 gives 1.006
                // and fails at 0.005.
                bool ecertStatusTop = false;

                // Verify against Top Ecert
                if (!((TopResult / OldTopResult >= 1.0f - fAbsoluteLimit) && TopResult / OldTopResult <= 1.0f + fAbsoluteLimit))
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.FailEcertTop", "eCert™ Top Fail");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    ecertStatusTop = false;
                }
                else
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.PassEcertTop", "eCert™ Top Pass");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Information);
                    ecertStatusTop = true;
                }

                // The same rule applies to BottomResult against OldBottomResult. All three checks
                // always run, so every pass or fail message is posted.
                bool ecertStatusBottom = false;

                // Verify against Bottom Ecert
                if (!((BottomResult / OldBottomResult >= 1.0f - fAbsoluteLimit) && BottomResult / OldBottomResult <= 1.0f + fAbsoluteLimit))
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.FailEcertBottom", "eCert™ Bottom Fail");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    ecertStatusBottom = false;
                }
                else
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.PassEcertBottom", "eCert™ Bottom Pass");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Information);
                    ecertStatusBottom = true;
                }

                // turn off the test tone
                nResult = SendSelfTest(9375, 0x00000000);
                // If the stop command fails, Send returns before Status is set, even when all
                // three checks passed.
                if (nResult != 0)
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.ErrorSwitchingSelfTestOff", "Error Switching Self Test Off") + " " + fTestFrequency.ToString();
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    return nResult;
                }

                Thread.Sleep(100);


                if (nResult != 0)
                {
                    tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.FailOverall", "Fail");
                    SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                    freqData.Status=false;
                }
                else
                {
                    // Status is true only when the ratio, top and bottom checks all passed. Using
                    // & on the bools gives the same result as && here, because all three are
                    // already computed.
                    if (ecertStatusRatio & ecertStatusTop & ecertStatusBottom)
                    {
                        tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.PassOverall", "Pass");
                        SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Information);
                        freqData.Status = true;
                    }
                    else
                    {
                        tag = LanguageData.Instance.GetTagFromName("CatManager.ValidationForm.ValidationMessage.FailOverall", "Fail");
                        SytemMessageData.Instance.Text(tag, SytemMessageData.Message.Error);
                        freqData.Status = false;
                    }
                }

            }
            catch (Exception ex)
            {
                ExceptionLog.Instance.Write("ValidationMessage.Send", ex);
            }


            return nResult;
        }

        #endregion
    }
}
