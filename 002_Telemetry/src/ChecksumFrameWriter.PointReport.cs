/*
 * Writes a fixed sequence of messages to the work protocol through ReadNamedValue,
 * ReadNamedValueFromSection and ReadNamedValueList, and adapts that sequence to the current
 * connection settings. Execute carries one success flag, bResult, through its steps, and most
 * steps are skipped once it is false. The state in ConnectionInfo.Flags2 (Phase, Mode, Extra.Code)
 * decides which blocks run. Execute, OnStart and the menu handlers end by calling SaveResponse
 * with a flag value read from DataReader. Every boolean argument, array index, threshold, delay
 * and flag value here comes from DataReader keys, so changing a key changes behaviour without any
 * code change.
 */
using System;
using System.Linq;
using System.Text;
using MIRITIAMath;
using MIRITIATopo;

namespace Telemetry
{
    /// <summary>
    /// Базовый класс для DLL, предназначенных для связи с ГНСС-оборудованием
    /// </summary>
    public partial class ChecksumFrameWriter : BaseLogger
    {
        /// <summary>
        /// Запуск OnLine расчета ТП
        /// </summary>
        /// <param name="sProject">Имя проекта</param>
        /// <param name="dAntennaHeight">Высота антенны</param>
        /// <param name="point">Координаты пункта</param>
        /// <param name="sOutFile">Выходной триангуляционный файл</param>
        /// <param name="bFinished">Признак конечных работ</param>
        /// <returns>Успешность выполнения</returns>
        public override bool Execute(string sProject,
            double dAntennaHeight, GeoPoint point, string sOutFile,
            out bool bFinished)
        {
            // The starting success flag comes from configuration, so if that value is zero every
            // step gated on bResult is skipped and only the unguarded calls run.
            bool bResult;
            string sMsg;
            bResult = (DataReader.ReadInt(5720) != 0);
            // The out parameter is assigned first so it has a value on every path; only a failed
            // output-file step later in the method changes it.
            bFinished = (DataReader.ReadInt(5724) != 0);                    // начальное значение выходного параметра

            // FinishLoad runs before any protocol write and does not depend on bResult.
            FinishLoad();
            // снабжаем протокол отметкой начала работы
            if (bResult)
            {
                sMsg = StringTable.GetString(11485);
                bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5728) != 0);
            }

            // замеры были сделаны по вершине ВГС или по фазовому центру антенны

            if (bResult)
            {
                // получим разницу высоты вершины вехи с фазовым центром антенны
                if (Mode == Validity.PhaseCenter)
                {
                    // In phase-centre mode a stored offset is added to the antenna height. The
                    // adjusted value is both logged below and added to the point height. For
                    // example, 1.5 plus an offset of 0.2 gives 1.7 in both places.
                    dAntennaHeight += DataReader.ReadDouble(5732);
                }

                // The logged height is the adjusted height multiplied by a configured factor and
                // formatted with a configured pattern; the value actually applied to the point is
                // not scaled.
                sMsg = StringTable.GetString(9534) + (dAntennaHeight * DataReader.ReadDouble(5740)).ToString(StringTable.GetString(9579));
                bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5748) != 0);                            // записали сообщения в протокол
            }

            if (bResult)
            {
                // Uses dAntennaHeight after the optional phase-centre adjustment, so the offset
                // from the previous block also reaches the point height.
                point.Height = point.Height + dAntennaHeight;  // приведение положения фазового центра антенны к положению вершины ВГС

                sMsg = StringTable.GetString(13484);                                                           // задали пользователю координаты пункта
                // The array size and each slot index come from configuration, so an index outside
                // the configured size throws IndexOutOfRangeException. A slot that is never filled
                // stays null, and string.Concat treats it as empty.
                string[] asMsg = new string[DataReader.ReadInt(5752)];
                asMsg[DataReader.ReadInt(5756)] = StringTable.GetString(13541);
                // Latitude and longitude are each multiplied and then divided by a pair of
                // configured values before formatting.
                asMsg[DataReader.ReadInt(5760)] = (point.Latitude * DataReader.ReadDouble(5764) / DataReader.ReadDouble(5772)).ToString(StringTable.GetString(13544), IntParser.Formats.Invariant);
                asMsg[DataReader.ReadInt(5780)] = StringTable.GetString(65);
                asMsg[DataReader.ReadInt(5784)] = (point.Longitude * DataReader.ReadDouble(5788) / DataReader.ReadDouble(5796)).ToString(StringTable.GetString(13544), IntParser.Formats.Invariant);
                asMsg[DataReader.ReadInt(5804)] = StringTable.GetString(65);
                asMsg[DataReader.ReadInt(5808)] = point.Height.ToString(StringTable.GetString(13549), IntParser.Formats.Invariant);
                string sCoord = string.Concat(asMsg);

                string sText;
                // The text returned in sText is not used; only the success result goes on.
                bResult = ReadNamedValueFromSection(sMsg, sCoord, DataReader.ReadInt(5812) != 0, DataReader.ReadInt(5816) != 0, DataReader.ReadInt(5820) != 0, out sText);
            }

            // This block runs only when Phase equals one of three configured values. bResult is
            // checked separately inside it.
            if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5824)
                                    || (int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5828)
                                    || (int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5832))
            {
                if (bResult)
                {
                    string sEpoch;
                    // The first matching Mode value picks the message suffix. Any Mode that
                    // matches none of the seven values falls through to the final else text.
                    if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5836))
                    {
                        sEpoch = StringTable.GetString(11303);
                    }
                    else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5840))
                    {
                        sEpoch = StringTable.GetString(13422);
                    }
                    else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5844))
                    {
                        sEpoch = StringTable.GetString(11312);
                    }
                    else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5848))
                    {
                        sEpoch = StringTable.GetString(11323);
                    }
                    else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5852))
                    {
                        sEpoch = StringTable.GetString(11330);
                    }
                    else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5856))
                    {
                        sEpoch = StringTable.GetString(3270);
                    }
                    else if ((int)ConnectionInfo.Flags2.Mode == DataReader.ReadInt(5860))
                    {
                        sEpoch = StringTable.GetString(11345);
                    }
                    else
                    {
                        sEpoch = StringTable.GetString(11362);
                    }
                    sMsg = StringTable.GetString(11373) + sEpoch;

                    bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5864) != 0);
                }
            }

            if (bResult)
            {
                // The override text is logged only when it is longer than the configured
                // threshold. A null OverrideValue would throw here.
                if (ConnectionInfo.Flags2.OverrideValue.Length > DataReader.ReadInt(5868))
                {
                    sMsg = StringTable.GetString(11534) + ConnectionInfo.Flags2.OverrideValue;
                    bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5872) != 0);
                }
            }

            // This runs only when Phase matches and Extra.Code is zero or one of two configured
            // codes. The else-if branches below cover the other Phase values.
            if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5876)
                && ((int)ConnectionInfo.Flags2.Extra.Code == DataReader.ReadInt(5880)
                 || ConnectionInfo.Flags2.Extra.Code == 0
                 || (int)ConnectionInfo.Flags2.Extra.Code == DataReader.ReadInt(5884)))
            {
                if (bResult)
                {
                    // Receiver model, serial and version are logged in this order, and each one
                    // needs the previous write to have succeeded.
                    sMsg = StringTable.GetString(11577) + ConnectionInfo.Flags2.Receiver.Model;
                    bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5888) != 0);
                }
                if (bResult)
                {
                    sMsg = StringTable.GetString(11610) + ConnectionInfo.Flags2.Receiver.Serial;
                    bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5892) != 0);
                }
                if (bResult)
                {
                    sMsg = StringTable.GetString(11651) + ConnectionInfo.Flags2.Receiver.Version;
                    bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5896) != 0);
                }

                if ((int)ConnectionInfo.Flags2.Extra.Code == DataReader.ReadInt(5900))
                {
                    // This runs without checking bResult, so the result of ValidateState replaces
                    // any earlier failure.
                    bResult = ValidateState();
                }
                else if ((int)ConnectionInfo.Flags2.Extra.Code == DataReader.ReadInt(5904))
                {
                    sMsg = StringTable.GetString(11692);
                    bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5908) != 0);
                }
                if (bResult)
                {
                    // Begin and End bracket exactly one protocol write, so keep them paired when
                    // adding or moving writes.
                    Logger2.Begin(DataReader.ReadInt(5912));
                    bResult = ReadNamedValue(StringTable.GetString(10777), DataReader.ReadInt(5916) != 0);
                    Logger2.End();
                }
                if (bResult)
                {
                    sMsg = StringTable.GetString(11829);
                    Logger2.Begin(DataReader.ReadInt(5920));

                    bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5924) != 0);
                    Logger2.End();
                    // After this write the thread blocks for a configured number of milliseconds.
                    System.Threading.Thread.Sleep(DataReader.ReadInt(5928));
                }
                // This is not gated on bResult. Its result replaces bResult whenever Extra.Code is
                // zero or the configured code.
                if (ConnectionInfo.Flags2.Extra.Code == 0 || (int)ConnectionInfo.Flags2.Extra.Code == DataReader.ReadInt(5932))
                {
                    Logger2.Begin(DataReader.ReadInt(5936));
                    sMsg = StringTable.GetString(13441);
                    bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5940) != 0);
                    Logger2.End();
                }
            }
            else if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5944))
            {
                if (bResult)
                {
                    // For this Phase value a single message is written.
                    sMsg = StringTable.GetString(12217);
                    bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5948) != 0);
                }
            }
            else if ((int)ConnectionInfo.Flags2.Phase == DataReader.ReadInt(5952))
            {
                if (bResult)
                {
                    sMsg = StringTable.GetString(12636);
                    bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5956) != 0);
                }
                if (bResult)
                {
                    // For this Phase the message is followed by Flags2.Number.
                    sMsg = StringTable.GetString(10084) + ConnectionInfo.Flags2.Number.ToString();
                    bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5960) != 0);
                }
            }

            // The output-file block depends only on Output.Enabled, not on the point or Phase
            // branches above it.
            if (ConnectionInfo.Output.Enabled)
            { // РП - не связанный с пунктами

                if (bResult)
                {
                    // The file-state check runs before the output file name is logged. It writes
                    // at most one extra message and does not change bResult.
                    CheckFileState();

                    // скорректировали наименование файла ТП
                    if (sOutFile.Length > DataReader.ReadInt(5964))
                        sOutFile = sOutFile.Substring(DataReader.ReadInt(5968), DataReader.ReadInt(5972));

                    // сохранили расчитанные данные
                    sMsg = StringTable.GetString(13554) + sOutFile;
                    // The result of this write is ignored, and WriteStatusCode runs whether or not
                    // it succeeded.
                    ReadNamedValue(sMsg, DataReader.ReadInt(5976) != 0);
                    // записали информацию о выходном триангуляционном файле            
                    WriteStatusCode(ConnectionInfo.Output.ExportFolder);

                    sMsg = StringTable.GetString(13611);
                    string sText;
                    // If reading the list value fails, bFinished is set from configuration. This
                    // is the only place Execute changes bFinished after its initial assignment.
                    bResult = ReadNamedValueList(sMsg, DataReader.ReadInt(5980) != 0, DataReader.ReadInt(5984) != 0, DataReader.ReadInt(5988) != 0, out sText);
                    if (!bResult) bFinished = (DataReader.ReadInt(5992) != 0);
                }
            }

            if (bResult)
            { // успешное окончание работы библиотеки. запись для бумажного протокола.
                // Written only when every gated step so far has succeeded.
                sMsg = StringTable.GetString(13670);
                bResult = ReadNamedValue(sMsg, DataReader.ReadInt(5996) != 0);
            }

            if (bResult)
            {
                System.Threading.Thread.Sleep(DataReader.ReadInt(6000)); // ждем, пока будет обрабатываться информации в протокол. если убрать следующую строку, информация пропадет.
                sMsg = StringTable.GetString(13723);
                bResult = ReadNamedValue(sMsg, DataReader.ReadInt(6004) != 0);
            }
            // SaveResponse runs on every path, including failures, with a flag value read from
            // configuration.
            SaveResponse((CorrectionFlags)DataReader.ReadInt(6008));  // завершение автомата 
            return bResult;
        }

        /// <summary>
        /// Writes a fixed series of preparation messages. Every return value is ignored, so a
        /// failed write does not stop the later ones.
        /// </summary>
        public override void Prepare()
        {
            CheckFileState();
            string sMsg = StringTable.GetString(11219);
            ReadNamedValue(sMsg, DataReader.ReadInt(6012) != 0);
            sMsg = StringTable.GetString(11270);
            ReadNamedValue(sMsg, DataReader.ReadInt(6016) != 0);
            // Same Begin/End bracketing as in Execute, around a single write.
            Logger2.Begin(DataReader.ReadInt(6020));
            ReadNamedValue(StringTable.GetString(10394), DataReader.ReadInt(6024) != 0);
            Logger2.End();
            sMsg = StringTable.GetString(10539);
            ReadNamedValue(sMsg, DataReader.ReadInt(6028) != 0);
        }

        /// <summary>
        /// Reads a list value and, if the read succeeds and the text equals any of five stored
        /// strings, writes one extra message. A failed read or any other text writes nothing.
        /// </summary>
        private void CheckFileState()
        {
            // sText is reassigned by the out argument, so this initial empty value is never read.
            string sText = "";
            if (ReadNamedValueList(StringTable.GetString(13764), DataReader.ReadInt(6032) != 0, DataReader.ReadInt(6036) != 0, DataReader.ReadInt(6040) != 0, out sText))
            {
                if (sText == StringTable.GetString(13813)
                || sText == StringTable.GetString(13822)
                || sText == StringTable.GetString(13831)
                || sText == StringTable.GetString(13840)
                || sText == StringTable.GetString(13849)
                )
                {                    
                    string sMsg = StringTable.GetString(13858);    
                    ReadNamedValue(sMsg, DataReader.ReadInt(6044) != 0);
                }
            }
        }

        #region события по меню
        /// <summary>
        /// Ответ на пункт меню "Осуществить региональную привязку"
        /// </summary>
        public override void OnStart()
        {
            // base.OnStart runs first, and Enabled is captured before FinishLoad, so the decision
            // to call SaveResponse uses the state from before FinishLoad.
            base.OnStart();
            bool bResult = Enabled;
            if (Enabled) FinishLoad();
            // The message is written even when the logger is not enabled.
            ReadNamedValue(StringTable.GetString(11270), DataReader.ReadInt(6048) != 0);

            if (bResult) SaveResponse((CorrectionFlags)DataReader.ReadInt(6052)); // и перезапуск автомата
        }

        /// <summary>
        /// Ответ на пункт меню "Использовать локальную привязку"
        /// </summary>
        /// <param name="bLocal">Признак включенного режима локальной привязки</param>
        public override void SetPaused(bool bLocal)
        {
            // Same pattern as OnStart: call the base method, capture Enabled, finish loading, log,
            // and call SaveResponse only if the logger was enabled. bLocal chooses between two
            // messages.
            base.SetPaused(bLocal);
            bool bResult = Enabled;
            if (Enabled) FinishLoad();
            if (bLocal) ReadNamedValue(StringTable.GetString(10902), DataReader.ReadInt(6056) != 0);
            else ReadNamedValue(StringTable.GetString(10947), DataReader.ReadInt(6060) != 0);
            if (bResult) SaveResponse((CorrectionFlags)DataReader.ReadInt(6064)); // и перезапуск автомата
        }

        /// <summary>
        /// Ответ на пункт меню "PPP".
        /// </summary>
        /// <param name="bUsePpp">Признак использования PPP.</param>
        public override void SetVisible(bool bUsePpp)
        {
            // bUsePpp chooses between two messages. SaveResponse is called only when the logger
            // was enabled before FinishLoad.
            base.SetVisible(bUsePpp);
            bool bResult = Enabled;
            if (Enabled) FinishLoad();
            if (bUsePpp) ReadNamedValue(StringTable.GetString(10994), DataReader.ReadInt(6068) != 0);
            else ReadNamedValue(StringTable.GetString(11037), DataReader.ReadInt(6072) != 0);
            if (bResult) SaveResponse((CorrectionFlags)DataReader.ReadInt(6076));// и перезапуск автомата
        }


        /// <summary>
        /// Ответ на пункт меню "Оставить координаты из ГНСС и обработать повтор".
        /// </summary>
        /// <param name="bFound">Признак найден ли в модели код съемки для повтора.</param>
        public override void SetSelected(bool bFound)
        {
            // bFound chooses between two messages. The rest of the sequence matches the other menu
            // handlers.
            base.SetSelected(bFound);
            bool bResult = Enabled;
            if (Enabled) FinishLoad();
            if (bFound) ReadNamedValue(StringTable.GetString(11082), DataReader.ReadInt(6080) != 0);
            else ReadNamedValue(StringTable.GetString(11121), DataReader.ReadInt(6084) != 0);
            if (bResult) SaveResponse((CorrectionFlags)DataReader.ReadInt(6088));  // и перезапуск автомата
        }
        #endregion
        
    }
}
