using System;
using System.IO.Ports;
using System.Collections.Generic;


namespace CynoMex
{
    class ISPCommand
    {
        public enum return_code_n : uint
        {
            CMD_SUCCESS = 0, // Command is executed successfully
            INVALID_COMMAND = 1, // Invalid command
            SRC_ADDR_ERROR = 2, // Source address is not on word boundary
            DST_ADDR_ERROR = 3, // Destination address is not on a correct boundary
            SRC_ADDR_NOT_MAPPED = 4, // Source address is not mapped in the memory map
            DST_ADDR_NOT_MAPPED = 5, // Destination address is not mapped in the memory map
            COUNT_ERROR = 6, // Byte count is not multiple of 4 or is not a permitted value
            INVALID_SECTOR = 7, // Sector number is invalid or end sector number is greater than start sector number
            SECTOR_NOT_BLANK = 8, // Sector is not blank
            SECTOR_NOT_PREPARED_FOR_WRITE_OPERATION = 9, // Command to prepare sector for write operation was not executed
            COMPARE_ERROR = 10, // Source and destination data not equal
            BUSY = 11, // Flash programming hardware interface is busy
            PARAM_ERROR = 12, // Insufficient number of parameters or invalid parameter
            ADDR_ERROR = 13, // Address is not on word boundary
            ADDR_NOT_MAPPED = 14, // Address is not mapped in the memory map
            CMD_LOCKED = 15, // Command is locked
            INVALID_CODE = 16, // Unlock code is invalid
            INVALID_BAUD_RATE = 17, // Invalid baud rate setting
            INVALID_STOP_BIT = 18, // Invalid stop bit setting
            CODE_READ_PROTECTION_ENABLED = 19, // Code read protection enabled
            lastispcode = 20, //-----------
            SYNC_SUCCESS = 21, // Synchronisation is executed successfully
            SYNC_FAILED = 22, //  Invalid synchronisation sequence
            TRANSFER_FAILED = 23, //  Invalid data transfer
            UNEXPECTED_MESSAGE = 24, // Unexpected ISP message
            MESSAGE_CRLF = 25, // Missing message <CR><LF>
            MESSAGE_EMPTY = 26, // No message received
            lastcode = 27, //-----------
        };

        private const string CRLF = "\r\n";
        /// <summary>
        /// Indexed by the numeric value of return_code_n, so entries must stay in enum order, from
        /// 0 to 27.
        /// </summary>
        private string[] return_message = {
            "Command is executed successfully", // Command is executed successfully
            "Invalid command", // Invalid command
            "Source address is not on word boundary", // Source address is not on word boundary
            "Destination address is not on a correct boundary", // Destination address is not on a correct boundary
            "Source address is not mapped in the memory map", // Source address is not mapped in the memory map
            "Destination address is not mapped in the memory map", // Destination address is not mapped in the memory map
            "Byte count is not multiple of 4 or is not a permitted value", // Byte count is not multiple of 4 or is not a permitted value
            "Sector number is invalid or end sector number is greater than start sector number", // Sector number is invalid or end sector number is greater than start sector number
            "Sector is not blank", // Sector is not blank
            "Command to prepare sector for write operation was not executed", // Command to prepare sector for write operation was not executed
            "Source and destination data not equal", // Source and destination data not equal
            "Flash programming hardware interface is busy", // Flash programming hardware interface is busy
            "Insufficient number of parameters or invalid parameter", // Insufficient number of parameters or invalid parameter
            "Address is not on word boundary", // Address is not on word boundary
            "Address is not mapped in the memory map", // Address is not mapped in the memory map
            "Command is locked", // Command is locked
            "Unlock code is invalid", // Unlock code is invalid
            "Invalid baud rate setting", // Invalid baud rate setting
            "Invalid stop bit setting", // Invalid stop bit setting
            "Code read protection enabled", // Code read protection enabled
            "-----------", //-----------
            "Synchronisation is executed successfully", // Synchronisation is executed successfully
            "Invalid synchronisation sequence", //  Invalid synchronisation sequence
            "Invalid data transfer", //  Invalid data transfer
            "Unexpected ISP message", // Unexpected ISP message
            "Missing message <CR><LF>", // Missing message <CR><LF>
            "No message received", // No message received
            "-----------" }; //-----------

        // paramètres
        private const int max_length = 1500;
        private const int max_retry = 3;
        private const int quartz_khz = 12000;
        private const int short_wait = 100;
        private const int std_wait = 200;
        private const int long_wait = 500;

        // variable privée
        private SerialCom SCom;

        // retourne le message d'erreur correspondant a un code
        public string GetErrorMessage(return_code_n code)
        {
            return this.return_message[(uint)code];
        }
        
        // retourne le return_code a partir du message
        private return_code_n GetReturnCode(String message)
        {
            // transforme le message en long
            uint code_n = uint.Parse(message);

            // test si c'est bien un code valide
            if (code_n > (uint)return_code_n.lastispcode)
            {
                throw new ArgumentException(GetErrorMessage(return_code_n.UNEXPECTED_MESSAGE), "message");
            }
            return (return_code_n)code_n;
        }

        // contructeur
        public ISPCommand(SerialCom com)
        {
            this.SCom = com;
        }

        // envoi une ligne
        protected void sendLine(String line)
        {
            // Lines end with LF only. Synchronise sends "?" through WriteString with no
            // terminator.
            this.SCom.WriteString(line + "\n");
        }
        protected String getLine(Int64 timeoutUs)
        {
            // DateTime ticks are 100 ns, so one microsecond is 10 ticks. For example, 3000000 us
            // gives 30000000 ticks, which is 3 s.
            Int64 timeout_ = timeoutUs * 10;
            timeout_ += DateTime.Now.Ticks;
            List<byte> bytesRead = new List<byte>();
            int byteRead;
            while (timeout_ > DateTime.Now.Ticks)
            {
                byteRead = this.SCom.ReadByte();

                // Values outside 0..255, such as -1, are ignored and polling continues until the
                // deadline.
                if ((byteRead >= 0) && (byteRead <= 255))
                {
                    bytesRead.Add((byte)byteRead);

                    // The whole buffer is decoded again after each byte. A line ends at LF, with
                    // an optional CR before it, and both are stripped. Returns null on timeout.
                    String line = System.Text.Encoding.UTF8.GetString(bytesRead.ToArray());
                    if (line.EndsWith(CRLF))
                    {
                        return line.Substring(0, line.Length - 2);
                    }
                    else if (line.EndsWith("\n"))
                    {
                        return line.Substring(0, line.Length - 1);
                    }
                }
            }

            return null;
        }
        protected String getLine()
        {
            return this.getLine(3000000);
        }

        // envoi la commande "Unlock Code"
        private void Unlock()
        {
            String ISPCommand = "U 23130";
            String responce = "0";
            this.sendLine(ISPCommand);

            String line = this.getLine();
            if (line == null)
            {
                throw new ISPCommandException(ISPCommand, "timeout (getLine)");
            }
            if (!line.Equals(responce))
            {
                throw new ISPCommandException(ISPCommand, responce, line);
            }
        }

        // envoi la commande "Prepare Sector for Write"
        private void PrepareSectorForWrite(UInt32 start, UInt32 end)
        {
            String ISPCommand = "P " + start + " " + end;
            String responce = "0";
            this.sendLine(ISPCommand);

            String line = this.getLine();
            if (line == null)
            {
                throw new ISPCommandException(ISPCommand, "timeout (getLine)");
            }
            if (!line.Equals(responce))
            {
                throw new ISPCommandException(ISPCommand, responce, line);
            }
        }

        // envoi la commande "Synchronisation"
        public void Synchronise()
        {
            // Clears stale bytes so that the first line read is the reply to "?".
            SCom.CleanBuffers();

            {
                String command = "?";
                String responce = "Synchronized";

                // send Synchronized command
                SCom.WriteString(command);
                String line = this.getLine();
                if (line == null)
                {
                    throw new ISPCommandException(command, "timeout (getLine response)");
                }
                if (!line.Equals(responce))
                {
                    throw new ISPCommandException(command, responce, line);
                }
            }
            // la try processor confirm by sending back the Synchronized
            {
                String command = "Synchronized";
                String responce = "OK";
                this.sendLine(command);

                // getting echo
                String line = this.getLine();
                if (line == null)
                {
                    throw new ISPCommandException(command, "timeout (getLine echo)");
                }

                // getting responce answer
                line = this.getLine();
                if (line == null)
                {
                    throw new ISPCommandException(command, "timeout (getLine response)");
                }
                if (!line.Equals(responce))
                {
                    throw new ISPCommandException(command, responce, line);
                }
            }
            // specify crystal frequency
            {
                // Sent as the decimal text "12000".
                String command = "" + quartz_khz; // kHz
                String responce = "OK";
                this.sendLine(command);

                // getting echo
                String line = this.getLine();
                if (line == null)
                {
                    throw new ISPCommandException(command, "timeout (getLine echo)");
                }

                // getting responce answer
                line = this.getLine();
                if (line == null)
                {
                    throw new ISPCommandException(command, "timeout (getLine response)");
                }
                if (!line.Equals(responce))
                {
                    throw new ISPCommandException(command, responce, line);
                }
            }
            // display echo mode off
            {
                // "A 0" is itself still echoed, so echo then reply are read. Every later command
                // in this class reads only the reply line, so Synchronise must run first.
                String command = "A 0";
                String responce = "0";
                this.sendLine(command);

                // getting echo
                String line = this.getLine();
                if (line == null)
                {

                    throw new ISPCommandException(command, "timeout (getLine echo)");
                }

                // getting responce answer
                line = this.getLine();
                if (line == null)
                {

                    throw new ISPCommandException(command, "timeout (getLine response)");
                }
                if (!line.Equals(responce))
                {

                    throw new ISPCommandException(command, responce, line);
                }
            }
        }

        // envoi la commande "Write to RAM"
        public void WriteToRAM(UInt64 address, Byte[] data)
        {
            String command = "W " + address + " " + data.Length;
            String responce = "0";
            this.sendLine(command);

            // get return code
            String line = this.getLine();
            if (line == null)
            {

                throw new ISPCommandException(command, "timeout (getLine response)");
            }
            if (!line.Equals(responce))
            {

                throw new ISPCommandException(command, responce, line);
            }

            // send ram content in ISP Block format
            ISPBlock[] blockList = ISPEncoder.Encode(data);

            for (int n = 0; n < blockList.Length; n++)
            {

                ISPBlock cur_block = blockList[n];

                foreach (String cur_line in cur_block.GetLines())
                {
                    this.sendLine(cur_line);
                }

                this.sendLine(cur_block.GetCRC());

                responce = "OK";
                line = this.getLine();
                if (line == null)
                {

                    throw new ISPCommandException(" ..  send ISP block[" + n + "] ..", "timeout (getLine response)");
                }
                if (!line.Equals(responce))
                {

                    throw new ISPCommandException(" ..  send ISP block[" + n + "] ..", responce, line);
                }
            }
        }

        // envoi la commande "Read Memory"
        public Byte[] ReadMemory(UInt64 address, UInt32 size)
        {
            String command = "R " + address + " " + size;
            String responce = "0";
            this.sendLine(command);

            // get return code
            String line = this.getLine();
            if (line == null)
            {

                throw new ISPCommandException(command, "timeout (getLine response)");
            }
            if (!line.Equals(responce))
            {

                throw new ISPCommandException(command, responce, line);
            }

            // get block list
            int n = 0;
            int nb = ISPEncoder.GetBlockCount((int)size);

            ISPBlock[] blockList = new ISPBlock[nb];

            for (; n < nb; n++)
            {
                
                List<String> cur_line_list = new List<string>();

                // timeout if no block received or invalid block received
                Int64 timeout_2 = 80000000 + DateTime.Now.Ticks;
                while (timeout_2 >= DateTime.Now.Ticks)
                {
                    line = this.getLine();
                    if (line == null)
                    {

                        throw new ISPCommandException("read block", "timeout (getLine block[" + n + "] , line :" + cur_line_list.Count + ")");
                    }
                    cur_line_list.Add(line);

                    // Lines accumulate until CreateBlock reports a valid block. Invalid partial
                    // results are discarded and reading continues.
                    blockList[n] = ISPEncoder.CreateBlock(cur_line_list.ToArray());
                    if (blockList[n].IsValid())
                    {
                        break;
                    }
                    else
                    {
                        blockList[n] = null;
                    }
                }
                if (blockList[n] == null)
                {
                    throw new ISPCommandException("read block", "timeout (can decode block[" + n + "] , " + cur_line_list.Count + " lines read for this block)");
                }

                // send "OK"
                this.sendLine("OK");
            }

            // decode list of block into memory
            return ISPEncoder.Decode(blockList, (int)size);
        }

        // envoi la commande "Copy RAM to Flash"
        public void CopyRAMToFlash(UInt64 flash_addr, UInt64 ram_addr, UInt32 size)
        {
            // Unlock is sent before copy, go and erase. A reply other than "0" throws before the
            // command itself is sent.
            this.Unlock();

            uint start_sector =  (uint)LPCDevice.GetAddressSector(flash_addr);
            // The end sector is the sector of the last byte. For example, flash_addr 4096 with
            // size 256 ends at 4351. Size must be at least 1, or this computes flash_addr - 1.
            uint end_sector = (uint)LPCDevice.GetAddressSector(flash_addr + size - 1);

            // Sectors must be prepared before each copy. The return codes include
            // SECTOR_NOT_PREPARED_FOR_WRITE_OPERATION.
            this.PrepareSectorForWrite(start_sector, end_sector);

            String command = "C " + flash_addr + " " + ram_addr + " " + size;
            String responce = "0";

            this.sendLine(command);

            // get return code
            String line = this.getLine();
            if (line == null)
            {

                throw new ISPCommandException(command, "timeout (getLine response)");
            }
            if (!line.Equals(responce))
            {

                throw new ISPCommandException(command, responce, line);
            }
        }

        // envoi la commande "Go"
        public void Go(UInt64 address)
        {
            // the microcontroller is in ISP mode
            this.Unlock();

            String command = "G " + address + " T";
            String responce = "0";

            this.sendLine(command);

            // get return code
            String line = this.getLine();
            if (line == null)
            {
                throw new ISPCommandException(command, "timeout (getLine response)");
            }
            if (!line.Equals(responce))
            {
                throw new ISPCommandException(command, responce, line);
            }
        }

        // envoi la commande "Erase Sector"
        public void EraseSectors(UInt32 start, UInt32 end)
        {
            this.Unlock();

            // Erase also needs the same sector range prepared first.
            this.PrepareSectorForWrite(start, end);

            String command = "E " + start + " " + end;
            String responce = "0";

            this.sendLine(command);

            // get return code
            String line = this.getLine();
            if (line == null)
            {

                throw new ISPCommandException(command, "timeout (getLine response)");
            }
            if (!line.Equals(responce))
            {

                throw new ISPCommandException(command, responce, line);
            }
        }

        // envoi la commande "Read Part Identification Number"
        public String ReadPartIdentification()
        {
            String command = "J";
            String responce = "0";

            this.sendLine(command);

            // get return code
            String line = this.getLine();
            if (line == null)
            {

                throw new ISPCommandException(command, "timeout (getLine response)");
            }
            if (!line.Equals(responce))
            {

                throw new ISPCommandException(command, responce, line);
            }

            // get ID
            line = this.getLine();
            if (line == null)
            {

                throw new ISPCommandException(command, "timeout (getLine id)");
            }

            return line;
        }

    }
}
