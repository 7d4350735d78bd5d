/*
 * Drives a device over either a serial port or a telnet connection, chosen by the COMMMODE
 * parameter, turning control-system input changes into text commands and the device's line-based
 * replies into feedback outputs. Every outgoing command passes through SENDSTORECOMMAND. It sends
 * at once when the device is idle and otherwise parks the text in a twenty-slot ring held in
 * SQUEUE, INEXTSTORE and INEXTSEND. Incoming bytes from RX$ or from the socket are split at CRLF
 * and handed line by line to STATUSPARSER. STATUSPARSER cancels the reply timeout, updates
 * feedback, marks the link ready, and then drains the next queued command or arms the poll delay.
 * The flags IREADY, READYTOPOLL and ISTATUSREQUEST, together with MCOMMAND, are shared by every
 * handler and timer and carry the request/reply handshake between them, while named waits supply
 * the reply timeout, the poll gate, the socket re-check and the delayed follow-ups.
 */
using System;
using Crestron.Logos.SplusObjects;
using Crestron.Logos.SplusLibrary;
using Crestron.SimplSharp;
using Amib.Threading;

namespace UserModule_SOLRENIX
{
    /// <summary>
    /// Holds every signal object, the command ring and the handshake flags as instance state. The
    /// runtime calls LogosSplusInitialize to build and bind them and then FunctionMain to seed
    /// starting values. After that, all work runs from input-change, socket and wait callbacks that
    /// share these fields.
    /// </summary>
    public class UserModuleClass_SOLRENIX : SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        /// <summary>
        /// Index of each digital input among the module's digital inputs. LogosSplusInitialize
        /// constructs each DigitalInput with its constant and registers it under the same key, so
        /// the constant's value, not the order of the field declarations, decides which external
        /// signal feeds which field.
        /// </summary>
        private const uint MODULE_ENABLE__DigitalInput__ = 0;
        private const uint HOST_BUTTON__DigitalInput__ = 1;
        private const uint FACTORYDEFAULT__DigitalInput__ = 2;
        private const uint REBOOT__DigitalInput__ = 3;
        private const uint VERSION__DigitalInput__ = 4;
        private const uint STATUS__DigitalInput__ = 5;
        private const uint DISPLAYSCALER__DigitalInput__ = 6;
        private const uint SHARESCALER__DigitalInput__ = 7;
        private const uint LAPTOPSCALER__DigitalInput__ = 8;
        private const uint DISPLAYCECPOWERON__DigitalInput__ = 9;
        private const uint DISPLAYCECPOWEROFF__DigitalInput__ = 10;
        private const uint CECPASSTHOUGH__DigitalInput__ = 11;
        private const uint AUTOHDMICECPOWER__DigitalInput__ = 12;
        private const uint POLL__DigitalInput__ = 13;
        private const uint DEBUG__DigitalInput__ = 14;
        /// <summary>
        /// Analog inputs and serial inputs share one index space. The nineteen analog inputs take 0
        /// through 18, which is why the serial receive buffer RX$ sits at 19 directly after them.
        /// </summary>
        private const uint HOSTMETTING__AnalogSerialInput__ = 0;
        private const uint HOSTMEETINGPRIORITY__AnalogSerialInput__ = 1;
        private const uint DISPLAYSOURCE__AnalogSerialInput__ = 2;
        private const uint SHARESOURCE__AnalogSerialInput__ = 3;
        private const uint USB_HOST__AnalogSerialInput__ = 4;
        private const uint LAPTOPSOURCE__AnalogSerialInput__ = 5;
        private const uint OPERATIONMODE__AnalogSerialInput__ = 6;
        private const uint USBSWITCHMODE__AnalogSerialInput__ = 7;
        private const uint USBPRIORITY__AnalogSerialInput__ = 8;
        private const uint DISPLAYSWITCHMODE__AnalogSerialInput__ = 9;
        private const uint DISPLAYPRIORITY__AnalogSerialInput__ = 10;
        private const uint SHARESWITCHMODE__AnalogSerialInput__ = 11;
        private const uint SHAREPRIORITY__AnalogSerialInput__ = 12;
        private const uint LAPTOPSWITCHMODE__AnalogSerialInput__ = 13;
        private const uint LAPTOPPRIORITY__AnalogSerialInput__ = 14;
        private const uint USBDEVICEPOWER_ROOMPC__AnalogSerialInput__ = 15;
        private const uint USBDEVICEPOWER_LUSBC__AnalogSerialInput__ = 16;
        private const uint USBDEVICEPOWER_LHDMI__AnalogSerialInput__ = 17;
        private const uint USBDEVICEPOWER_NOHOST__AnalogSerialInput__ = 18;
        private const uint RX__DOLLAR____AnalogSerialInput__ = 19;
        /// <summary>
        /// Digital output indexes, used as both the constructor argument and the registration key
        /// for the matching DigitalOutput field.
        /// </summary>
        private const uint DEVICECONNECTED_FB__DigitalOutput__ = 0;
        private const uint CECPASSTHOUGH_FB__DigitalOutput__ = 1;
        private const uint AUTOHDMICECPOWER_FB__DigitalOutput__ = 2;
        private const uint DISPLAYSCALER_FB__DigitalOutput__ = 3;
        private const uint SHARESCALER_FB__DigitalOutput__ = 4;
        private const uint LAPTOPSCALER_FB__DigitalOutput__ = 5;
        private const uint LINK_FB__DigitalOutput__ = 6;
        /// <summary>
        /// Analog and string outputs share one index space. The analog feedbacks take 0 through 18
        /// and the string outputs continue from 19 (FIRMV) to 29 (TX$), so adding an analog output
        /// means shifting every string index after it.
        /// </summary>
        private const uint TELNETSOCKETSTATUS_FB__AnalogSerialOutput__ = 0;
        private const uint DISPLAYSOURCE_FB__AnalogSerialOutput__ = 1;
        private const uint SHARESOURCE_FB__AnalogSerialOutput__ = 2;
        private const uint USB_HOST_FB__AnalogSerialOutput__ = 3;
        private const uint LAPTOPSOURCE_FB__AnalogSerialOutput__ = 4;
        private const uint HOSTMEETINGPRIORITY_FB__AnalogSerialOutput__ = 5;
        private const uint OPERATIONMODE_FB__AnalogSerialOutput__ = 6;
        private const uint USBSWITCHMODE_FB__AnalogSerialOutput__ = 7;
        private const uint USBPRIORITY_FB__AnalogSerialOutput__ = 8;
        private const uint DISPLAYSWITCHMODE_FB__AnalogSerialOutput__ = 9;
        private const uint DISPLAYPRIORITY_FB__AnalogSerialOutput__ = 10;
        private const uint SHARESWITCHMODE_FB__AnalogSerialOutput__ = 11;
        private const uint SHAREPRIORITY_FB__AnalogSerialOutput__ = 12;
        private const uint LAPTOPSWITCHMODE_FB__AnalogSerialOutput__ = 13;
        private const uint LAPTOPPRIORITY_FB__AnalogSerialOutput__ = 14;
        private const uint USBDEVICEPOWER_ROOMPC_FB__AnalogSerialOutput__ = 15;
        private const uint USBDEVICEPOWER_LUSBC_FB__AnalogSerialOutput__ = 16;
        private const uint USBDEVICEPOWER_LHDMI_FB__AnalogSerialOutput__ = 17;
        private const uint USBDEVICEPOWER_NOHOST_FB__AnalogSerialOutput__ = 18;
        private const uint FIRMV__AnalogSerialOutput__ = 19;
        private const uint IP_ADDRESS__AnalogSerialOutput__ = 20;
        private const uint IP_SUBNETMASK__AnalogSerialOutput__ = 21;
        private const uint IP_GATEWAY__AnalogSerialOutput__ = 22;
        private const uint MAC_ADDRESS__AnalogSerialOutput__ = 23;
        private const uint HOSTMETTING_FB__AnalogSerialOutput__ = 24;
        private const uint USBC_VIDEO_FB__AnalogSerialOutput__ = 25;
        private const uint LAPTOP_VIDEO_FB__AnalogSerialOutput__ = 26;
        private const uint ROOMPC_VIDEO_FB__AnalogSerialOutput__ = 27;
        private const uint LINKLENGTH_FB__AnalogSerialOutput__ = 28;
        private const uint TX__DOLLAR____AnalogSerialOutput__ = 29;
        /// <summary>
        /// Keys under which the two string parameters are registered in the parameter list.
        /// </summary>
        private const uint COMMMODE__Parameter__ = 10;
        private const uint IP__Parameter__ = 11;
        
        /// <summary>
        /// Master gate for the module. While it is low, SENDSTORECOMMAND drops every command and
        /// the socket status handler stops re-arming its check. Any edge on it resets the handshake
        /// and connects or disconnects the socket.
        /// </summary>
        DigitalInput MODULE_ENABLE;
        DigitalInput HOST_BUTTON;
        DigitalInput FACTORYDEFAULT;
        DigitalInput REBOOT;
        DigitalInput VERSION;
        DigitalInput STATUS;
        DigitalInput DISPLAYSCALER;
        DigitalInput SHARESCALER;
        DigitalInput LAPTOPSCALER;
        DigitalInput DISPLAYCECPOWERON;
        DigitalInput DISPLAYCECPOWEROFF;
        DigitalInput CECPASSTHOUGH;
        DigitalInput AUTOHDMICECPOWER;
        DigitalInput POLL;
        /// <summary>
        /// When high, the handlers trace sent, queued and received traffic, rejected requests and
        /// the reply timeout. It changes nothing about what is sent or parsed.
        /// </summary>
        DigitalInput DEBUG;
        AnalogInput HOSTMETTING;
        AnalogInput HOSTMEETINGPRIORITY;
        AnalogInput DISPLAYSOURCE;
        AnalogInput SHARESOURCE;
        AnalogInput USB_HOST;
        AnalogInput LAPTOPSOURCE;
        AnalogInput OPERATIONMODE;
        AnalogInput USBSWITCHMODE;
        AnalogInput USBPRIORITY;
        AnalogInput DISPLAYSWITCHMODE;
        AnalogInput DISPLAYPRIORITY;
        AnalogInput SHARESWITCHMODE;
        AnalogInput SHAREPRIORITY;
        AnalogInput LAPTOPSWITCHMODE;
        AnalogInput LAPTOPPRIORITY;
        AnalogInput USBDEVICEPOWER_ROOMPC;
        AnalogInput USBDEVICEPOWER_LUSBC;
        AnalogInput USBDEVICEPOWER_LHDMI;
        AnalogInput USBDEVICEPOWER_NOHOST;
        /// <summary>
        /// Serial receive buffer for the serial path. Its change handler pulls CRLF-terminated
        /// lines out of it and passes each to STATUSPARSER, the same parser the socket path uses.
        /// </summary>
        BufferInput RX__DOLLAR__;
        /// <summary>
        /// Set to 1 by any received line that starts with ACK. It is cleared at startup, on every
        /// MODULE_ENABLE edge and when the reply timeout fires without an answer.
        /// </summary>
        DigitalOutput DEVICECONNECTED_FB;
        DigitalOutput CECPASSTHOUGH_FB;
        DigitalOutput AUTOHDMICECPOWER_FB;
        DigitalOutput DISPLAYSCALER_FB;
        DigitalOutput SHARESCALER_FB;
        DigitalOutput LAPTOPSCALER_FB;
        DigitalOutput LINK_FB;
        /// <summary>
        /// Mirrors TCPCLIENT.SocketStatus each time the socket reports a status change, so the
        /// program can watch connection state directly.
        /// </summary>
        AnalogOutput TELNETSOCKETSTATUS_FB;
        AnalogOutput DISPLAYSOURCE_FB;
        AnalogOutput SHARESOURCE_FB;
        AnalogOutput USB_HOST_FB;
        AnalogOutput LAPTOPSOURCE_FB;
        AnalogOutput HOSTMEETINGPRIORITY_FB;
        AnalogOutput OPERATIONMODE_FB;
        AnalogOutput USBSWITCHMODE_FB;
        AnalogOutput USBPRIORITY_FB;
        AnalogOutput DISPLAYSWITCHMODE_FB;
        AnalogOutput DISPLAYPRIORITY_FB;
        AnalogOutput SHARESWITCHMODE_FB;
        AnalogOutput SHAREPRIORITY_FB;
        AnalogOutput LAPTOPSWITCHMODE_FB;
        AnalogOutput LAPTOPPRIORITY_FB;
        AnalogOutput USBDEVICEPOWER_ROOMPC_FB;
        AnalogOutput USBDEVICEPOWER_LUSBC_FB;
        AnalogOutput USBDEVICEPOWER_LHDMI_FB;
        AnalogOutput USBDEVICEPOWER_NOHOST_FB;
        StringOutput FIRMV;
        StringOutput IP_ADDRESS;
        StringOutput IP_SUBNETMASK;
        StringOutput IP_GATEWAY;
        StringOutput MAC_ADDRESS;
        /// <summary>
        /// Text description of which input is the host-meeting source. STATUSPARSER rebuilds it at
        /// the end of a STATUS reply, and only when the reported display source or USB host
        /// actually changed.
        /// </summary>
        StringOutput HOSTMETTING_FB;
        StringOutput USBC_VIDEO_FB;
        StringOutput LAPTOP_VIDEO_FB;
        StringOutput ROOMPC_VIDEO_FB;
        StringOutput LINKLENGTH_FB;
        /// <summary>
        /// Serial transmit output. SENDSTORECOMMAND writes each command here only when COMMMODE
        /// equals "Serial"; otherwise the text goes to the socket.
        /// </summary>
        StringOutput TX__DOLLAR__;
        /// <summary>
        /// Compared against the exact strings "Serial" and "IP". MODULE_ENABLE opens the socket
        /// only for "IP", and SENDSTORECOMMAND writes TX$ only for "Serial".
        /// </summary>
        StringParameter COMMMODE;
        /// <summary>
        /// Host address used both when MODULE_ENABLE connects and when the socket re-check
        /// reconnects; both use port 23, the telnet port.
        /// </summary>
        StringParameter IP;
        /// <summary>
        /// Telnet client used in IP mode. Its status and receive events are bound in
        /// LogosSplusInitialize, and commands are written to it only while its status is 2
        /// (connected).
        /// </summary>
        SplusTcpClient TCPCLIENT;
        ushort I = 0;
        /// <summary>
        /// START and VALUELENGTH hold the 1-based position and length of the value after "=" in the
        /// line being parsed. Every key branch of STATUSPARSER reuses them with Mid.
        /// </summary>
        ushort START = 0;
        ushort VALUELENGTH = 0;
        /// <summary>
        /// Set to 1 whenever a STATUS or VERSION request goes out. It tells STATUSPARSER that the
        /// next line starting with ACK closes a status reply rather than acknowledging a setting
        /// command.
        /// </summary>
        ushort ISTATUSREQUEST = 0;
        /// <summary>
        /// Handshake flag: 1 means no command is awaiting a reply. SENDSTORECOMMAND clears it on
        /// every send. A reply line, the reply timeout, startup or a MODULE_ENABLE edge sets it
        /// back, and only then may the next command go out.
        /// </summary>
        ushort IREADY = 0;
        /// <summary>
        /// Ring read index into SQUEUE, running 1 through 20 and wrapping from 21 back to 1. It
        /// points at the oldest stored command still to be sent.
        /// </summary>
        ushort INEXTSEND = 0;
        /// <summary>
        /// Ring write index into SQUEUE, running 1 through 20 with the same wrap. When it equals
        /// INEXTSEND the ring is treated as empty.
        /// </summary>
        ushort INEXTSTORE = 0;
        /// <summary>
        /// Poll gate. POLLING sends STATUS only while it is 1 and clears it when it does. POLLDELAY
        /// or the reply timeout sets it back, so one POLL pulse yields at most one STATUS until
        /// traffic settles.
        /// </summary>
        ushort READYTOPOLL = 0;
        ushort IUSBSSMODE = 0;
        /// <summary>
        /// IDISPLAYSRC and IUSBHOST hold the last display source and USB host parsed from a STATUS
        /// reply. When they are equal, the host-meeting text names that single source; otherwise it
        /// reports custom routing.
        /// </summary>
        ushort IDISPLAYSRC = 0;
        ushort IUSBHOST = 0;
        ushort ICECPASSTHROUGH = 0;
        ushort IAUTOHDMICECPOWER = 0;
        /// <summary>
        /// Set when a STATUS reply changes the USB host or display source feedback. It is consumed
        /// by the closing ACK of that reply, so HOSTMETTING_FB is rebuilt once per reply and only
        /// after something changed.
        /// </summary>
        ushort ICTRLSCHANGED = 0;
        CrestronString LASTCOMMAND;
        CrestronString SLINES;
        /// <summary>
        /// Scratch buffer that each input handler fills with MakeString and then hands straight to
        /// SENDSTORECOMMAND, which either sends or stores the text before the handler returns.
        /// </summary>
        CrestronString STEMPCOMMAND;
        /// <summary>
        /// Text of the command most recently sent to the device. STATUSPARSER reads it to decide
        /// what an ACK or a data line belongs to, for example whether a reply follows STATUS or a
        /// SCALER command.
        /// </summary>
        CrestronString MCOMMAND;
        /// <summary>
        /// SFIRMVERSION is rebuilt as major.minor on each status ACK. SFIRMMEM, SSUBNETMEM and
        /// SGATEWAYMEM, like SMAC and SIP, keep the last published text so an output is written
        /// only when the device reports something different.
        /// </summary>
        CrestronString SFIRMVERSION;
        CrestronString SMAC;
        CrestronString SIP;
        CrestronString SFIRMMEM;
        CrestronString SSUBNETMEM;
        CrestronString SGATEWAYMEM;
        /// <summary>
        /// Last published video text, kept for comparison. Slot 1 holds the LAPTOP-USBC value, slot
        /// 2 LAPTOP-HDMI and slot 3 ROOMPC; slot 0 is not used.
        /// </summary>
        CrestronString [] SVIDEOMEM;
        /// <summary>
        /// Firmware major and minor parts taken from the MAJOR and MINOR lines of a STATUS reply.
        /// They are joined into the firmware string only when the closing ACK arrives.
        /// </summary>
        CrestronString SMAJOR;
        CrestronString SMINOR;
        CrestronString SLINKLENGTH;
        /// <summary>
        /// Pending-command ring. Slots 1 through 20 carry text between INEXTSEND and INEXTSTORE,
        /// and slot 0 is never indexed because both indexes wrap to 1.
        /// </summary>
        CrestronString [] SQUEUE;
        /// <summary>
        /// Delegates for the named waits. CreateWait and CancelWait refer to each wait by its name
        /// string, and each delegate points at the matching CallbackFn bound in
        /// LogosSplusInitialize.
        /// </summary>
        WaitFunction WTIMEOUT_Callback;
        WaitFunction POLLDELAY_Callback;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_20___Callback;
        WaitFunction __SPLS_TMPVAR__WAITLABEL_21___Callback;
        WaitFunction TELNETDELAY_Callback;
        SplusNVRAM _SplusNVRAM;
        
        /// <summary>
        /// Arms the reply timeout under the name WTIMEOUT for FTIME units of the wait timer. Both
        /// callers pass 200, which is two seconds in this runtime's hundredths-of-a-second waits.
        /// STATUSPARSER cancels it on every received line, so it fires only when the device stays
        /// silent.
        /// </summary>
        private void FTIMEOUT (  SplusExecutionContext __context__, ushort FTIME )
        {
            
            __context__.SourceCodeLine = 218;
            CreateWait ( "WTIMEOUT" , FTIME , WTIMEOUT_Callback ) ; 
            
        }
        
    /// <summary>
    /// Runs when no line arrives before WTIMEOUT expires. It reopens the handshake so later
    /// commands are not blocked forever, marks the device disconnected, allows polling again, and
    /// throws away whatever was still queued.
    /// </summary>
    public void WTIMEOUT_CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 220;
            // Without this reset IREADY would stay 0 after an unanswered command, and every later
            // command would pile up in the ring with nothing left to drain it.
            IREADY = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 221;
            // Re-enables polling so the next POLL pulse can probe the device again after a silent
            // period.
            READYTOPOLL = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 222;
            DEVICECONNECTED_FB  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 223;
            if ( Functions.TestForTrue  ( ( DEBUG  .Value)  ) ) 
                { 
                __context__.SourceCodeLine = 223;
                Trace ( "Error No Reply from device\r\n") ; 
                }
            
            __context__.SourceCodeLine = 224;
            // Setting the write index equal to the read index marks the ring empty. Queued
            // commands are abandoned rather than replayed to a device that did not answer, and
            // their slots are simply overwritten later. The assignment of 1 just before has no
            // lasting effect because INEXTSTORE is overwritten on the next line.
            INEXTSTORE = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 225;
            INEXTSTORE = (ushort) ( INEXTSEND ) ; 
            
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
    }
    
        /// <summary>
        /// Arms the poll gate. STATUSPARSER calls this after a reply when the ring is empty, and
        /// two seconds later POLLDELAY sets READYTOPOLL. Any new command in between cancels the
        /// wait, so polling opens only after two quiet seconds.
        /// </summary>
        private void FPOLLTIMEOUT (  SplusExecutionContext __context__ )
        {
            
            __context__.SourceCodeLine = 230;
            CreateWait ( "POLLDELAY" , 200 , POLLDELAY_Callback ) ; 
            
        }
        
    /// <summary>
    /// Opens the poll gate once the link has been idle for the POLLDELAY period, letting the next
    /// POLL pulse send a STATUS request.
    /// </summary>
    public void POLLDELAY_CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 232;
            READYTOPOLL = (ushort) ( 1 ) ; 
            
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
    }
    
        /// <summary>
        /// Single exit point for every command. With the module disabled it drops CMD. Otherwise it
        /// takes one of three paths: send CMD now when the device is idle and the ring is empty;
        /// send the oldest queued entry when idle with a non-empty ring; or, when busy, store CMD
        /// in the ring for STATUSPARSER to drain later. Every send records MCOMMAND, clears IREADY
        /// and starts the two-second reply timeout.
        /// </summary>
        private void SENDSTORECOMMAND (  SplusExecutionContext __context__, CrestronString CMD )
        {
            
            __context__.SourceCodeLine = 238;
            // Commands arriving while MODULE_ENABLE is low are discarded, not queued, so nothing
            // from a disabled period is replayed once the module is enabled again.
            if ( Functions.TestForTrue  ( ( MODULE_ENABLE  .Value)  ) ) 
                {
                __context__.SourceCodeLine = 240;
                // New traffic postpones the poll gate. READYTOPOLL will not be set by a POLLDELAY
                // armed before this command; STATUSPARSER re-arms it after the reply if the ring
                // is then empty.
                CancelWait ( "POLLDELAY" ) ; 
                __context__.SourceCodeLine = 242;
                // Idle device and empty ring (equal indexes): send CMD straight away without
                // touching the ring.
                if ( Functions.TestForTrue  ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt( IREADY == 1 ) ) && Functions.TestForTrue ( Functions.BoolToInt( INEXTSTORE == INEXTSEND ) ))  ) ) 
                    {
                    __context__.SourceCodeLine = 244;
                    // Clearing IREADY first means any other caller arriving before the reply takes
                    // the store path instead of interleaving a second command on the line.
                    IREADY = (ushort) ( 0 ) ; 
                    __context__.SourceCodeLine = 245;
                    // STATUSPARSER interprets the reply according to this text, so it must be the
                    // command actually sent.
                    MCOMMAND  .UpdateValue ( CMD  ) ; 
                    __context__.SourceCodeLine = 246;
                    if ( Functions.TestForTrue  ( Functions.BoolToInt (DEBUG .Value == 1) )  ) 
                        {
                        __context__.SourceCodeLine = 247;
                        Trace ( "Command sent : {0}\r\n" , CMD ) ; 
                        }
                    
                    __context__.SourceCodeLine = 249;
                    // The timer starts before the bytes go out, so the two-second window covers
                    // the whole exchange. If the device never answers, WTIMEOUT sets IREADY back
                    // to 1.
                    FTIMEOUT (  __context__ , (ushort)( 200 )) ; 
                    __context__.SourceCodeLine = 250;
                    // Serial mode writes to TX$. Any other COMMMODE value takes the socket path
                    // below.
                    if ( Functions.TestForTrue  ( Functions.BoolToInt ( COMMMODE == "Serial") )  ) 
                        {
                        __context__.SourceCodeLine = 252;
                        TX__DOLLAR__  .UpdateValue ( CMD  ) ; 
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 256;
                        // In socket mode the text is written only when the socket status is 2
                        // (connected). Otherwise nothing is sent, but IREADY is already 0 and the
                        // timer runs, so the reply timeout is what reopens the handshake.
                        if ( Functions.TestForTrue  ( Functions.BoolToInt ( TCPCLIENT.SocketStatus == 2 ))  ) 
                            {
                            __context__.SourceCodeLine = 258;
                            Functions.SocketSend (  TCPCLIENT , CMD ) ; 
                            }
                        
                        }
                    
                    }
                
                else 
                    {
                    __context__.SourceCodeLine = 263;
                    // Idle device with a non-empty ring: the oldest entry goes out. This is the
                    // path STATUSPARSER uses to drain, passing SQUEUE[INEXTSEND] as CMD, so
                    // sending the head slot sends that same text and keeps commands in arrival
                    // order.
                    if ( Functions.TestForTrue  ( Functions.BoolToInt (Functions.TestForTrue ( Functions.BoolToInt( IREADY == 1 ) ) && Functions.TestForTrue ( Functions.BoolToInt( INEXTSTORE != INEXTSEND ) ))  ) ) 
                        {
                        __context__.SourceCodeLine = 265;
                        IREADY = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 266;
                        // The head slot's text becomes the command that replies are matched
                        // against.
                        MCOMMAND  .UpdateValue ( SQUEUE [ INEXTSEND ]  ) ; 
                        __context__.SourceCodeLine = 268;
                        if ( Functions.TestForTrue  ( Functions.BoolToInt (DEBUG .Value == 1) )  ) 
                            {
                            __context__.SourceCodeLine = 269;
                            Trace ( "Command {0} From memory {1:d}\r\n" , SQUEUE[ INEXTSEND ] , (short)INEXTSEND) ; 
                            }
                        
                        __context__.SourceCodeLine = 270;
                        FTIMEOUT (  __context__ , (ushort)( 200 )) ; 
                        __context__.SourceCodeLine = 271;
                        if ( Functions.TestForTrue  ( Functions.BoolToInt ( COMMMODE == "Serial") )  ) 
                            {
                            __context__.SourceCodeLine = 273;
                            TX__DOLLAR__  .UpdateValue ( SQUEUE [ INEXTSEND ]  ) ; 
                            __context__.SourceCodeLine = 275;
                            // Emptying the sent slot and advancing the read index removes the
                            // entry from the ring. For example, with INEXTSEND 20 the index goes
                            // to 21, which the check below wraps to 1.
                            SQUEUE [ INEXTSEND]  .UpdateValue ( ""  ) ; 
                            __context__.SourceCodeLine = 276;
                            INEXTSEND = (ushort) ( (INEXTSEND + 1) ) ; 
                            __context__.SourceCodeLine = 277;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt( (INEXTSEND > 20) ))  ) 
                                { 
                                __context__.SourceCodeLine = 278;
                                INEXTSEND = (ushort) ( 1 ) ; 
                                }
                            
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 283;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( TCPCLIENT.SocketStatus == 2 ))  ) 
                                {
                                __context__.SourceCodeLine = 285;
                                // The head entry leaves the ring even when the socket is not
                                // connected, so an unsent command is not retried. The wait for a
                                // reply is ended by the reply timeout.
                                Functions.SocketSend (  TCPCLIENT , SQUEUE [ INEXTSEND ] ) ; 
                                }
                            
                            __context__.SourceCodeLine = 287;
                            SQUEUE [ INEXTSEND]  .UpdateValue ( ""  ) ; 
                            __context__.SourceCodeLine = 288;
                            INEXTSEND = (ushort) ( (INEXTSEND + 1) ) ; 
                            __context__.SourceCodeLine = 289;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt( (INEXTSEND > 20) ))  ) 
                                { 
                                __context__.SourceCodeLine = 290;
                                INEXTSEND = (ushort) ( 1 ) ; 
                                }
                            
                            }
                        
                        }
                    
                    else 
                        { 
                        __context__.SourceCodeLine = 296;
                        // Busy device: store CMD at the write index. Example: with both indexes at
                        // 1, three commands arriving while a reply is outstanding land in slots 1,
                        // 2 and 3, leaving INEXTSTORE at 4. Each later ACK then sends one of them
                        // until INEXTSEND also reaches 4.
                        SQUEUE [ INEXTSTORE]  .UpdateValue ( CMD  ) ; 
                        __context__.SourceCodeLine = 297;
                        if ( Functions.TestForTrue  ( Functions.BoolToInt (DEBUG .Value == 1) )  ) 
                            {
                            __context__.SourceCodeLine = 298;
                            Trace ( "Command {0} put in memory {1:d}\r\n" , CMD , (short)INEXTSTORE) ; 
                            }
                        
                        __context__.SourceCodeLine = 300;
                        // The write index wraps from 21 to 1. After 19 stored entries it sits one
                        // behind the read index. A twentieth store makes the two indexes equal, at
                        // which point the ring reads as empty.
                        INEXTSTORE = (ushort) ( (INEXTSTORE + 1) ) ; 
                        __context__.SourceCodeLine = 301;
                        if ( Functions.TestForTrue  ( Functions.BoolToInt( (INEXTSTORE > 20) ))  ) 
                            { 
                            __context__.SourceCodeLine = 303;
                            INEXTSTORE = (ushort) ( 1 ) ; 
                            }
                        
                        }
                    
                    }
                
                }
            
            
        }
        
        /// <summary>
        /// Handler for a POLL pulse. It sends one STATUS request only when the poll gate is open,
        /// so pulses arriving while commands are in flight or settling are ignored.
        /// </summary>
        private void POLLING (  SplusExecutionContext __context__ )
        {
            
            __context__.SourceCodeLine = 312;
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( READYTOPOLL == 1 ))  ) 
                { 
                __context__.SourceCodeLine = 314;
                // Closing the gate before sending means a second pulse during this request does
                // nothing. The gate reopens through POLLDELAY or the reply timeout.
                READYTOPOLL = (ushort) ( 0 ) ; 
                __context__.SourceCodeLine = 315;
                SENDSTORECOMMAND (  __context__ , "STATUS\r\n"  ) ; 
                __context__.SourceCodeLine = 316;
                // Marks the request so the ACK that ends the STATUS reply is recognised as closing
                // a status block.
                ISTATUSREQUEST = (ushort) ( 1 ) ; 
                }
            
            
        }
        
        /// <summary>
        /// Interprets one received line S, with its CRLF still attached, against the last sent
        /// command in MCOMMAND. NACK and ACK lines end an exchange and set IREADY. Data lines of a
        /// STATUS reply update feedback outputs, and data lines after a SCALER command update the
        /// scaler feedback. Once IREADY is 1, the method either drains the next queued command or
        /// arms the poll gate. An ACK that closes a STATUS reply also publishes the firmware and
        /// host-meeting text built from earlier lines.
        /// </summary>
        private void STATUSPARSER (  SplusExecutionContext __context__, CrestronString S )
        {
            // Held as int so the parsed operation mode can be compared against the current
            // feedback before it is written.
            int OPMODEMEM = 0;
            
            ushort NEWVALUE = 0;
            
            
            __context__.SourceCodeLine = 324;
            // Any line from the device counts as an answer and stops the reply timeout. This
            // includes each data line of a multi-line STATUS reply, not only the final ACK.
            CancelWait ( "WTIMEOUT" ) ; 
            __context__.SourceCodeLine = 327;
            // NACK is tested before ACK because "ACK" also occurs inside "NACK". A rejected
            // command only reopens the handshake, and no feedback changes.
            if ( Functions.TestForTrue  ( Functions.Find( "NACK" , S ))  ) 
                { 
                __context__.SourceCodeLine = 329;
                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                    {
                    __context__.SourceCodeLine = 329;
                    Trace ( "Invalid selection or Command Error, plese check command") ; 
                    }
                
                __context__.SourceCodeLine = 330;
                IREADY = (ushort) ( 1 ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 332;
                // The ACK must sit at position 1 of the line (Find is 1-based and returns 0 when
                // absent). A data line that merely contains the letters ACK elsewhere is therefore
                // not taken as the end of an exchange.
                if ( Functions.TestForTrue  ( Functions.BoolToInt ( Functions.Find( "ACK" , S ) == 1 ))  ) 
                    {
                    __context__.SourceCodeLine = 334;
                    DEVICECONNECTED_FB  .Value = (ushort) ( 1 ) ; 
                    __context__.SourceCodeLine = 335;
                    // An ACK while a STATUS or VERSION request is marked closes that reply. Values
                    // gathered from its data lines are published here, and no follow-up STATUS is
                    // scheduled.
                    if ( Functions.TestForTrue  ( ISTATUSREQUEST  ) ) 
                        {
                        __context__.SourceCodeLine = 337;
                        ISTATUSREQUEST = (ushort) ( 0 ) ; 
                        __context__.SourceCodeLine = 338;
                        // Joins the two parts collected from the MAJOR and MINOR lines. With MAJOR
                        // 1 and MINOR 12 the text is "1.12", which fits the five-character buffer,
                        // as does the longest two-plus-two case such as "12.34".
                        SFIRMVERSION  .UpdateValue ( SMAJOR + "." + SMINOR  ) ; 
                        __context__.SourceCodeLine = 339;
                        // FIRMV is written only when the version text differs from the last
                        // published one, so repeated polls do not re-send an unchanged string.
                        if ( Functions.TestForTrue  ( Functions.BoolToInt ( SFIRMMEM != SFIRMVERSION ))  ) 
                            {
                            __context__.SourceCodeLine = 341;
                            SFIRMMEM  .UpdateValue ( SFIRMVERSION  ) ; 
                            __context__.SourceCodeLine = 342;
                            FIRMV  .UpdateValue ( SFIRMVERSION  ) ; 
                            }
                        
                        __context__.SourceCodeLine = 344;
                        // The host-meeting text is rebuilt only when this reply changed the
                        // display source or USB host feedback. The flag is cleared first so the
                        // next reply starts clean.
                        if ( Functions.TestForTrue  ( ICTRLSCHANGED  ) ) 
                            {
                            __context__.SourceCodeLine = 346;
                            ICTRLSCHANGED = (ushort) ( 0 ) ; 
                            __context__.SourceCodeLine = 347;
                            // When the display source and USB host report the same number, one
                            // input feeds both, and the switch below names it from the display
                            // source feedback.
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( IDISPLAYSRC == IUSBHOST ))  ) 
                                {
                                __context__.SourceCodeLine = 349;
                                // 0, 1 and 2 map to the three named inputs. Any other value,
                                // including the 9 set at startup, produces "None".
                                switch ( DISPLAYSOURCE_FB  .Value )
                                
                                    { 
                                    case  0 : 
                                        {
                                        __context__.SourceCodeLine = 353;
                                        HOSTMETTING_FB  .UpdateValue ( "RoomPC"  ) ; 
                                        } 
                                        
                                    break ; 
                                    case  1 : 
                                        {
                                        __context__.SourceCodeLine = 357;
                                        HOSTMETTING_FB  .UpdateValue ( "Laptop USB-C"  ) ; 
                                        } 
                                        
                                    break ; 
                                    case  2 : 
                                        {
                                        __context__.SourceCodeLine = 361;
                                        HOSTMETTING_FB  .UpdateValue ( "Laptop HDMI"  ) ; 
                                        } 
                                        
                                    break ; 
                                    default : 
                                        {
                                        __context__.SourceCodeLine = 365;
                                        HOSTMETTING_FB  .UpdateValue ( "None"  ) ; 
                                        } 
                                    
                                    break ; 
                                    } 
                                
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 371;
                                // The display and USB host point at different inputs, so no single
                                // host-meeting source exists.
                                HOSTMETTING_FB  .UpdateValue ( "Custom HDMI/USB Routing"  ) ; 
                                }
                            
                            }
                        
                        }
                    
                    else 
                        {
                        __context__.SourceCodeLine = 377;
                        // This branch handles an ACK for a setting command; MCOMMAND tells which
                        // one. A REBOOT acknowledgement only traces, and no follow-up request is
                        // made while the unit restarts.
                        if ( Functions.TestForTrue  ( Functions.Find( "REBOOT" , MCOMMAND ))  ) 
                            {
                            __context__.SourceCodeLine = 379;
                            if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                                {
                                __context__.SourceCodeLine = 379;
                                Trace ( "Please Wait unit is rebooting") ; 
                                }
                            
                            }
                        
                        else 
                            {
                            __context__.SourceCodeLine = 381;
                            // After a factory reset acknowledgement, a four-second wait (400)
                            // re-enables telnet in IP mode and then requests STATUS, because the
                            // unit needs time before it can answer.
                            if ( Functions.TestForTrue  ( Functions.Find( "RSTR" , MCOMMAND ))  ) 
                                {
                                __context__.SourceCodeLine = 383;
                                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                                    {
                                    __context__.SourceCodeLine = 383;
                                    Trace ( "Factory Reset please wait, will re-enable Telnet if control mode is IP") ; 
                                    }
                                
                                __context__.SourceCodeLine = 385;
                                CreateWait ( "__SPLS_TMPVAR__WAITLABEL_20__" , 400 , __SPLS_TMPVAR__WAITLABEL_20___Callback ) ;
                                }
                            
                            else 
                                {
                                __context__.SourceCodeLine = 394;
                                // Acknowledgements of host-meeting priority and CEC power commands
                                // are finished here, without the delayed STATUS that other setting
                                // commands get.
                                if ( Functions.TestForTrue  ( Functions.BoolToInt( Functions.TestForTrue ( Functions.Find( "PRIORHOSTMEETING" , MCOMMAND ) ) || Functions.TestForTrue ( Functions.Find( "CECPOWER" , MCOMMAND ) ) ) ) ) 
                                    { 
                                    __context__.SourceCodeLine = 396;
                                    // With the trailing space, only the set form "PRIORHOSTMEETING
                                    // n" matches, and the requested input value is copied to the
                                    // feedback because the device accepted it.
                                    if ( Functions.TestForTrue  ( Functions.Find( "PRIORHOSTMEETING " , MCOMMAND )  ) ) 
                                        {
                                        __context__.SourceCodeLine = 397;
                                        HOSTMEETINGPRIORITY_FB  .Value = (ushort) ( HOSTMEETINGPRIORITY  .UshortValue ) ; 
                                        }
                                    
                                    }
                                
                                else 
                                    {
                                    __context__.SourceCodeLine = 399;
                                    // The trailing space selects set commands such as "SCALER 0 1"
                                    // over the bare query "SCALER 0". The new state is read from
                                    // character 10 of the sent command: in "SCALER 0 1" positions
                                    // 1 to 6 are SCALER, 7 is a space, 8 is 0, 9 is a space and 10
                                    // is 1, so the feedback becomes 1.
                                    if ( Functions.TestForTrue  ( Functions.Find( "SCALER 0 " , MCOMMAND )  ) ) 
                                        {
                                        __context__.SourceCodeLine = 401;
                                        DISPLAYSCALER_FB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( MCOMMAND ,  (int) ( 10 ) ,  (int) ( 1 ) ) ) ) ; 
                                        }
                                    
                                    else 
                                        {
                                        __context__.SourceCodeLine = 403;
                                        // Same read as for scaler 0: character 10 of "SCALER 1 n"
                                        // is the state that was sent, written to the share scaler
                                        // feedback.
                                        if ( Functions.TestForTrue  ( Functions.Find( "SCALER 1 " , MCOMMAND )  ) ) 
                                            {
                                            __context__.SourceCodeLine = 405;
                                            SHARESCALER_FB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( MCOMMAND ,  (int) ( 10 ) ,  (int) ( 1 ) ) ) ) ; 
                                            }
                                        
                                        else 
                                            {
                                            __context__.SourceCodeLine = 407;
                                            // Same read as for scaler 0: character 10 of "SCALER 2
                                            // n" is the state that was sent, written to the laptop
                                            // scaler feedback.
                                            if ( Functions.TestForTrue  ( Functions.Find( "SCALER 2 " , MCOMMAND )  ) ) 
                                                {
                                                __context__.SourceCodeLine = 409;
                                                LAPTOPSCALER_FB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( MCOMMAND ,  (int) ( 10 ) ,  (int) ( 1 ) ) ) ) ; 
                                                }
                                            
                                            else 
                                                { 
                                                __context__.SourceCodeLine = 415;
                                                // Any other acknowledged command, such as source,
                                                // USB host, modes, priorities, CEC toggles, USB
                                                // power, HOSTBUTTON, TELNETEN or the bare SCALER
                                                // queries, triggers a STATUS request half a second
                                                // later (50) so the feedback outputs catch up with
                                                // the device.
                                                CreateWait ( "__SPLS_TMPVAR__WAITLABEL_21__" , 50 , __SPLS_TMPVAR__WAITLABEL_21___Callback ) ;
                                                }
                                            
                                            }
                                        
                                        }
                                    
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    __context__.SourceCodeLine = 422;
                    // Every line starting with ACK ends the exchange, whichever branch ran above.
                    IREADY = (ushort) ( 1 ) ; 
                    } 
                
                else 
                    {
                    __context__.SourceCodeLine = 424;
                    // A data line, neither NACK nor ACK. Key=value pairs are parsed only when the
                    // command in flight contains STATUS; replies to other commands such as VERSION
                    // fall through to the scaler checks below.
                    if ( Functions.TestForTrue  ( Functions.Find( "STATUS" , MCOMMAND ))  ) 
                        {
                        __context__.SourceCodeLine = 426;
                        // The value starts one past the "=". For the line "OPMODE=2" plus CRLF (10
                        // characters), "=" is at 7, so START is 8.
                        START = (ushort) ( (Functions.Find( "=" , S ) + 1) ) ; 
                        __context__.SourceCodeLine = 427;
                        // Length minus START minus 1 drops the two-character CRLF. For the same
                        // 10-character line this gives 10 - 8 - 1 = 1, so Mid(S, 8, 1) is "2". A
                        // line without "=" gives START 1 and the whole line minus CRLF.
                        VALUELENGTH = (ushort) ( ((Functions.Length( S ) - START) - 1) ) ; 
                        __context__.SourceCodeLine = 431;
                        // MAJOR and MINOR must start the line, so keys that only contain these
                        // words elsewhere do not overwrite the firmware parts.
                        if ( Functions.TestForTrue  ( Functions.BoolToInt( Functions.Find( "MAJOR" , S ) == 1 ))  ) 
                            {
                            __context__.SourceCodeLine = 432;
                            SMAJOR  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) )  ) ; 
                            }
                        
                        __context__.SourceCodeLine = 433;
                        if ( Functions.TestForTrue  ( Functions.BoolToInt( Functions.Find( "MINOR" , S ) == 1 ))  ) 
                            {
                            __context__.SourceCodeLine = 434;
                            SMINOR  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) )  ) ; 
                            }
                        
                        __context__.SourceCodeLine = 435;
                        // MAC, IP, subnet and gateway are each stored and published only when the
                        // new text differs from the last one published.
                        if ( Functions.TestForTrue  ( Functions.Find( "MAC" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 437;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( SMAC != Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ))  ) 
                                {
                                __context__.SourceCodeLine = 439;
                                SMAC  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) )  ) ; 
                                __context__.SourceCodeLine = 440;
                                MAC_ADDRESS  .UpdateValue ( SMAC  ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 443;
                        // The search includes "=", so the match is on a key ending in IP directly
                        // before its value, not on those letters appearing anywhere in the line.
                        if ( Functions.TestForTrue  ( Functions.Find( "IP=" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 445;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( SIP != Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ))  ) 
                                {
                                __context__.SourceCodeLine = 447;
                                SIP  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) )  ) ; 
                                __context__.SourceCodeLine = 448;
                                IP_ADDRESS  .UpdateValue ( SIP  ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 451;
                        if ( Functions.TestForTrue  ( Functions.Find( "SUBNET" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 453;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( SSUBNETMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ))  ) 
                                {
                                __context__.SourceCodeLine = 455;
                                SSUBNETMEM  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) )  ) ; 
                                __context__.SourceCodeLine = 456;
                                IP_SUBNETMASK  .UpdateValue ( SSUBNETMEM  ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 459;
                        if ( Functions.TestForTrue  ( Functions.Find( "GATEWAY" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 461;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( SGATEWAYMEM != Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ))  ) 
                                {
                                __context__.SourceCodeLine = 463;
                                SGATEWAYMEM  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) )  ) ; 
                                __context__.SourceCodeLine = 464;
                                IP_GATEWAY  .UpdateValue ( SGATEWAYMEM  ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 467;
                        // The parsed mode becomes OPERATIONMODE_FB, which the switch-mode and
                        // priority handlers check for the value 2 before they send anything.
                        if ( Functions.TestForTrue  ( Functions.Find( "OPMODE=" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 469;
                            OPMODEMEM = (int) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 470;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( OPMODEMEM != OPERATIONMODE_FB  .Value ))  ) 
                                { 
                                __context__.SourceCodeLine = 471;
                                OPERATIONMODE_FB  .Value = (ushort) ( OPMODEMEM ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 473;
                        // The key must start the line, and the "=" is part of the search. This
                        // keeps "PRIORUSBHOST=" (USBHOST not at position 1) and "USBHOSTSWMODE"
                        // (no "=" right after USBHOST) out of this branch.
                        if ( Functions.TestForTrue  ( Functions.BoolToInt (Functions.Find( "USBHOST=" , S ) == 1) )  ) 
                            {
                            __context__.SourceCodeLine = 475;
                            IUSBHOST = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 476;
                            // A reported 4 is folded to 0 before comparison, so USB_HOST_FB and
                            // the host-meeting comparison see 0 for it.
                            if ( Functions.TestForTrue  ( Functions.BoolToInt (IUSBHOST == 4))  ) 
                                {
                                __context__.SourceCodeLine = 477;
                                IUSBHOST = (ushort) ( 0 ) ; 
                                }
                            
                            __context__.SourceCodeLine = 478;
                            // A real change both updates the feedback and flags the host-meeting
                            // text for rebuilding when the closing ACK arrives.
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( USB_HOST_FB  .Value != IUSBHOST ))  ) 
                                { 
                                __context__.SourceCodeLine = 480;
                                USB_HOST_FB  .Value = (ushort) ( IUSBHOST ) ; 
                                __context__.SourceCodeLine = 481;
                                ICTRLSCHANGED = (ushort) ( 1 ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 484;
                        // Anchoring at position 1 keeps "PRIORDISPLAYSRC=" out of this branch. The
                        // stored IDISPLAYSRC is compared with IUSBHOST when the host-meeting text
                        // is built.
                        if ( Functions.TestForTrue  ( Functions.BoolToInt (Functions.Find( "DISPLAYSRC=" , S ) == 1) )  ) 
                            {
                            __context__.SourceCodeLine = 486;
                            IDISPLAYSRC = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 487;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( DISPLAYSOURCE_FB  .Value != IDISPLAYSRC ))  ) 
                                { 
                                __context__.SourceCodeLine = 489;
                                DISPLAYSOURCE_FB  .Value = (ushort) ( IDISPLAYSRC ) ; 
                                __context__.SourceCodeLine = 490;
                                ICTRLSCHANGED = (ushort) ( 1 ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 493;
                        // Anchored like DISPLAYSRC so "PRIORSHARESRC=" is not taken as the share
                        // source; the same anchoring below keeps "PRIORLAPTOPSRC=" out of the
                        // laptop source branch.
                        if ( Functions.TestForTrue  ( Functions.BoolToInt (Functions.Find( "SHARESRC=" , S ) == 1) )  ) 
                            {
                            __context__.SourceCodeLine = 495;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 496;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( SHARESOURCE_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 497;
                                SHARESOURCE_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 500;
                        if ( Functions.TestForTrue  ( Functions.BoolToInt (Functions.Find( "LAPTOPSRC=" , S ) == 1) )  ) 
                            {
                            __context__.SourceCodeLine = 502;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 503;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( LAPTOPSOURCE_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 504;
                                LAPTOPSOURCE_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 507;
                        // The switch-mode and priority keys below are matched anywhere in the
                        // line; each updates its feedback only when the parsed number differs from
                        // the current output.
                        if ( Functions.TestForTrue  ( Functions.Find( "USBHOSTSWMODE" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 509;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 510;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( USBSWITCHMODE_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 511;
                                USBSWITCHMODE_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 513;
                        if ( Functions.TestForTrue  ( Functions.Find( "SHARESWMODE" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 515;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 516;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( SHARESWITCHMODE_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 517;
                                SHARESWITCHMODE_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 519;
                        if ( Functions.TestForTrue  ( Functions.Find( "DISPLAYSWMODE" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 521;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 522;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( DISPLAYSWITCHMODE_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 523;
                                DISPLAYSWITCHMODE_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 525;
                        if ( Functions.TestForTrue  ( Functions.Find( "LAPTOPSWMODE" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 527;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 528;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( LAPTOPSWITCHMODE_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 529;
                                LAPTOPSWITCHMODE_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 532;
                        // The PRIOR keys are distinct from the anchored source keys above because
                        // the source branches require their key at position 1, while these match
                        // anywhere.
                        if ( Functions.TestForTrue  ( Functions.Find( "PRIORDISPLAYSRC" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 534;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 535;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( DISPLAYPRIORITY_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 536;
                                DISPLAYPRIORITY_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 538;
                        if ( Functions.TestForTrue  ( Functions.Find( "PRIORLAPTOPSRC" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 540;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 541;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( LAPTOPPRIORITY_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 542;
                                LAPTOPPRIORITY_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 545;
                        if ( Functions.TestForTrue  ( Functions.Find( "PRIORSHARESRC" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 547;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 548;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( SHAREPRIORITY_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 549;
                                SHAREPRIORITY_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 551;
                        if ( Functions.TestForTrue  ( Functions.Find( "PRIORUSBHOST" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 553;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 554;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( USBPRIORITY_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 555;
                                USBPRIORITY_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 557;
                        // Each video key updates its memory slot and output only when the text
                        // after "=" differs from what slot 1, 2 or 3 already holds, so unchanged
                        // values produce no output traffic.
                        if ( Functions.TestForTrue  ( Functions.BoolToInt( Functions.TestForTrue ( Functions.Find( "LAPTOP-USBC" , S ) ) && Functions.TestForTrue ( Functions.BoolToInt ( SVIDEOMEM[ 1 ] != Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ) ) ) 
                            {
                            __context__.SourceCodeLine = 559;
                            SVIDEOMEM [ 1 ]  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) )  ) ; 
                            __context__.SourceCodeLine = 560;
                            USBC_VIDEO_FB  .UpdateValue ( SVIDEOMEM [ 1 ]  ) ; 
                            }
                        
                        __context__.SourceCodeLine = 562;
                        if ( Functions.TestForTrue  ( Functions.BoolToInt( Functions.TestForTrue ( Functions.Find( "LAPTOP-HDMI" , S ) ) && Functions.TestForTrue ( Functions.BoolToInt ( SVIDEOMEM[ 2 ] != Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ) ) ) 
                            {
                            __context__.SourceCodeLine = 564;
                            SVIDEOMEM [ 2 ]  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) )  ) ; 
                            __context__.SourceCodeLine = 565;
                            LAPTOP_VIDEO_FB  .UpdateValue ( SVIDEOMEM [ 2 ]  ) ; 
                            }
                        
                        __context__.SourceCodeLine = 568;
                        if ( Functions.TestForTrue  ( Functions.BoolToInt( Functions.TestForTrue ( Functions.Find( "ROOMPC" , S ) ) && Functions.TestForTrue ( Functions.BoolToInt ( SVIDEOMEM[ 3 ] != Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ) ) ) 
                            {
                            __context__.SourceCodeLine = 570;
                            SVIDEOMEM [ 3 ]  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) )  ) ; 
                            __context__.SourceCodeLine = 571;
                            ROOMPC_VIDEO_FB  .UpdateValue ( SVIDEOMEM [ 3 ]  ) ; 
                            }
                        
                        __context__.SourceCodeLine = 573;
                        // The CEC pass-through and auto CEC power flags are written from the
                        // parsed number each time their key appears. Their push handlers send the
                        // inverse of these feedbacks, so this is what makes the next toggle go the
                        // right way.
                        if ( Functions.TestForTrue  ( Functions.Find( "CECPASSTHROUGHEN" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 574;
                            CECPASSTHOUGH_FB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            }
                        
                        __context__.SourceCodeLine = 575;
                        if ( Functions.TestForTrue  ( Functions.Find( "AUTOHDMICECPWR" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 576;
                            AUTOHDMICECPOWER_FB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            }
                        
                        __context__.SourceCodeLine = 578;
                        // USBDEVEN0 to USBDEVEN3 map in order to the room PC, laptop USB-C, laptop
                        // HDMI and no-host USB power feedbacks, matching the port number each
                        // USBDEVICEPOWER handler puts in its command.
                        if ( Functions.TestForTrue  ( Functions.Find( "USBDEVEN0" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 580;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 581;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( USBDEVICEPOWER_ROOMPC_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 582;
                                USBDEVICEPOWER_ROOMPC_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 584;
                        if ( Functions.TestForTrue  ( Functions.Find( "USBDEVEN1" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 586;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 587;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( USBDEVICEPOWER_LUSBC_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 588;
                                USBDEVICEPOWER_LUSBC_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 590;
                        if ( Functions.TestForTrue  ( Functions.Find( "USBDEVEN2" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 592;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 593;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( USBDEVICEPOWER_LHDMI_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 594;
                                USBDEVICEPOWER_LHDMI_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 596;
                        if ( Functions.TestForTrue  ( Functions.Find( "USBDEVEN3" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 598;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 599;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( USBDEVICEPOWER_NOHOST_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 600;
                                USBDEVICEPOWER_NOHOST_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 602;
                        // Host-meeting priority from the reply, written only on change. The same
                        // check appears twice in a row, and the second pass finds the value
                        // already equal.
                        if ( Functions.TestForTrue  ( Functions.Find( "PRIORHOSTMEETING" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 604;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 605;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( HOSTMEETINGPRIORITY_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 606;
                                HOSTMEETINGPRIORITY_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 608;
                        if ( Functions.TestForTrue  ( Functions.Find( "PRIORHOSTMEETING" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 610;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 611;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( HOSTMEETINGPRIORITY_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 612;
                                HOSTMEETINGPRIORITY_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 614;
                        // Link state and cable length are published like the others: the link flag
                        // on numeric change, and the length text only when it differs from
                        // SLINKLENGTH.
                        if ( Functions.TestForTrue  ( Functions.Find( "HDBTLINK" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 616;
                            NEWVALUE = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                            __context__.SourceCodeLine = 617;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( LINK_FB  .Value != NEWVALUE ))  ) 
                                { 
                                __context__.SourceCodeLine = 618;
                                LINK_FB  .Value = (ushort) ( NEWVALUE ) ; 
                                }
                            
                            }
                        
                        __context__.SourceCodeLine = 620;
                        if ( Functions.TestForTrue  ( Functions.Find( "HDBTCABLEL" , S )  ) ) 
                            {
                            __context__.SourceCodeLine = 622;
                            if ( Functions.TestForTrue  ( Functions.BoolToInt ( SLINKLENGTH != Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ))  ) 
                                {
                                __context__.SourceCodeLine = 624;
                                SLINKLENGTH  .UpdateValue ( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) )  ) ; 
                                __context__.SourceCodeLine = 625;
                                LINKLENGTH_FB  .UpdateValue ( SLINKLENGTH  ) ; 
                                }
                            
                            }
                        
                        } 
                    
                    else 
                        {
                        __context__.SourceCodeLine = 632;
                        // A data line after a SCALER command. "SCALER 0" without the trailing
                        // space matches both the query and the set form. A line containing ENABLE
                        // carries the scaler state after "=", which goes to the display scaler
                        // feedback.
                        if ( Functions.TestForTrue  ( Functions.Find( "SCALER 0" , MCOMMAND )  ) ) 
                            {
                            __context__.SourceCodeLine = 634;
                            START = (ushort) ( (Functions.Find( "=" , S ) + 1) ) ; 
                            __context__.SourceCodeLine = 635;
                            VALUELENGTH = (ushort) ( ((Functions.Length( S ) - START) - 1) ) ; 
                            __context__.SourceCodeLine = 637;
                            // START and VALUELENGTH are recomputed here because this branch does
                            // not pass through the STATUS block above.
                            if ( Functions.TestForTrue  ( Functions.Find( "ENABLE" , S )  ) ) 
                                {
                                __context__.SourceCodeLine = 638;
                                DISPLAYSCALER_FB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                                }
                            
                            } 
                        
                        else 
                            {
                            __context__.SourceCodeLine = 640;
                            if ( Functions.TestForTrue  ( Functions.Find( "SCALER 1" , MCOMMAND )  ) ) 
                                {
                                __context__.SourceCodeLine = 642;
                                START = (ushort) ( (Functions.Find( "=" , S ) + 1) ) ; 
                                __context__.SourceCodeLine = 643;
                                VALUELENGTH = (ushort) ( ((Functions.Length( S ) - START) - 1) ) ; 
                                __context__.SourceCodeLine = 645;
                                if ( Functions.TestForTrue  ( Functions.Find( "ENABLE" , S )  ) ) 
                                    {
                                    __context__.SourceCodeLine = 646;
                                    SHARESCALER_FB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                                    }
                                
                                } 
                            
                            else 
                                {
                                __context__.SourceCodeLine = 648;
                                if ( Functions.TestForTrue  ( Functions.Find( "SCALER 2" , MCOMMAND )  ) ) 
                                    {
                                    __context__.SourceCodeLine = 650;
                                    START = (ushort) ( (Functions.Find( "=" , S ) + 1) ) ; 
                                    __context__.SourceCodeLine = 651;
                                    VALUELENGTH = (ushort) ( ((Functions.Length( S ) - START) - 1) ) ; 
                                    __context__.SourceCodeLine = 653;
                                    if ( Functions.TestForTrue  ( Functions.Find( "ENABLE" , S )  ) ) 
                                        {
                                        __context__.SourceCodeLine = 654;
                                        LAPTOPSCALER_FB  .Value = (ushort) ( Functions.Atoi( Functions.Mid( S ,  (int) ( START ) ,  (int) ( VALUELENGTH ) ) ) ) ; 
                                        }
                                    
                                    } 
                                
                                else 
                                    { 
                                    __context__.SourceCodeLine = 658;
                                    // Data lines that belong to neither a STATUS nor a SCALER
                                    // command end the exchange by themselves. This includes the
                                    // lines returned for VERSION.
                                    IREADY = (ushort) ( 1 ) ; 
                                    }
                                
                                }
                            
                            }
                        
                        }
                    
                    } 
                
                }
            
            __context__.SourceCodeLine = 662;
            // IREADY is 1 here after any NACK, any line-start ACK and the catch-all data line
            // above. Data lines of a STATUS or SCALER reply leave it as it was, so the ring waits
            // for their closing ACK.
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( IREADY == 1 ))  ) 
                { 
                __context__.SourceCodeLine = 664;
                // Unequal indexes mean commands are waiting. Passing the head slot makes
                // SENDSTORECOMMAND take its drain path, send that entry, and advance INEXTSEND.
                if ( Functions.TestForTrue  ( Functions.BoolToInt ( INEXTSTORE != INEXTSEND ))  ) 
                    { 
                    __context__.SourceCodeLine = 666;
                    SENDSTORECOMMAND (  __context__ , SQUEUE [ INEXTSEND] ) ; 
                    } 
                
                else 
                    { 
                    __context__.SourceCodeLine = 670;
                    // Nothing is waiting, so the poll gate starts its two-second countdown. A new
                    // command before then cancels it.
                    FPOLLTIMEOUT (  __context__  ) ; 
                    }
                
                }
            
            
        }
        
    /// <summary>
    /// Follow-up four seconds after a factory reset is acknowledged. In IP mode it re-enables
    /// telnet first and then requests STATUS. STATUSPARSER set IREADY to 1 after scheduling this
    /// wait, so the first call sends directly and the second is queued behind it.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_20___CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 387;
            // Only in IP mode is TELNETEN sent, as the reset trace message says telnet is
            // re-enabled when the control mode is IP.
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( COMMMODE == "IP") )  ) 
                {
                __context__.SourceCodeLine = 388;
                SENDSTORECOMMAND (  __context__ , "TELNETEN 1\r\n"  ) ; 
                }
            
            __context__.SourceCodeLine = 390;
            SENDSTORECOMMAND (  __context__ , "STATUS\r\n"  ) ; 
            __context__.SourceCodeLine = 391;
            // The flag is set after the call, but the STATUS reply is parsed later on a receive
            // event, by which time the flag marks the request.
            ISTATUSREQUEST = (ushort) ( 1 ) ; 
            
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
    }
    
    /// <summary>
    /// Half-second follow-up after a setting command is acknowledged. It requests STATUS so the
    /// feedback outputs reflect the new device state.
    /// </summary>
    public void __SPLS_TMPVAR__WAITLABEL_21___CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 417;
            SENDSTORECOMMAND (  __context__ , "STATUS\r\n"  ) ; 
            __context__.SourceCodeLine = 418;
            ISTATUSREQUEST = (ushort) ( 1 ) ; 
            
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
    }
    
        /// <summary>
        /// Arms a two-second socket re-check. The socket status handler cancels and re-arms it on
        /// every status change, so bursts of changes collapse into one check two seconds after the
        /// last one.
        /// </summary>
        private void CHECKSOCKETSTATUS (  SplusExecutionContext __context__ )
        {
            
            __context__.SourceCodeLine = 679;
            CreateWait ( "TELNETDELAY" , 200 , TELNETDELAY_Callback ) ; 
            
        }
        
    /// <summary>
    /// Runs two seconds after the last socket status change. A connected socket gets the three
    /// scaler queries; otherwise the client reconnects to IP on port 23, and the status change that
    /// follows arms this check again, so retries repeat every two seconds while the module is
    /// enabled.
    /// </summary>
    public void TELNETDELAY_CallbackFn( object stateInfo )
    {
    
        try
        {
            Wait __LocalWait__ = (Wait)stateInfo;
            SplusExecutionContext __context__ = SplusThreadStartCode(__LocalWait__);
            __LocalWait__.RemoveFromList();
            
            __context__.SourceCodeLine = 681;
            // Status 2 is the connected state, the same value SENDSTORECOMMAND requires before
            // writing to the socket.
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( TCPCLIENT.SocketStatus == 2 ))  ) 
                {
                __context__.SourceCodeLine = 683;
                // Queries the three scaler states. The first goes out if the device is idle, and
                // the other two are stored in the ring and drained by STATUSPARSER as the replies
                // arrive.
                SENDSTORECOMMAND (  __context__ , "SCALER 0\r\n"  ) ; 
                __context__.SourceCodeLine = 684;
                SENDSTORECOMMAND (  __context__ , "SCALER 1\r\n"  ) ; 
                __context__.SourceCodeLine = 685;
                SENDSTORECOMMAND (  __context__ , "SCALER 2\r\n"  ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 690;
                Functions.SocketConnectClient (  TCPCLIENT , IP  , (ushort)( 23 ), (ushort)( 0 )) ; 
                }
            
            
        
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        
    }
    
        
        /// <summary>
        /// Socket status event. It publishes the status value and restarts the two-second re-check
        /// whenever the module is enabled.
        /// </summary>
        object TCPCLIENT_OnSocketStatus_0 ( Object __Info__ )
            
            { 
            SocketEventInfo __args = (SocketEventInfo) __Info__ ;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            
            __context__.SourceCodeLine = 696;
            TELNETSOCKETSTATUS_FB  .Value = (ushort) ( TCPCLIENT.SocketStatus ) ; 
            __context__.SourceCodeLine = 697;
            // Cancelling before re-arming keeps only one TELNETDELAY pending, timed from the most
            // recent status change.
            CancelWait ( "TELNETDELAY" ) ; 
            __context__.SourceCodeLine = 698;
            // With the module disabled the re-check is not re-armed, so no reconnect attempts
            // follow a disconnect made by MODULE_ENABLE going low.
            if ( Functions.TestForTrue  ( MODULE_ENABLE  .Value)  ) 
                {
                __context__.SourceCodeLine = 699;
                CHECKSOCKETSTATUS (  __context__  ) ; 
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
        
        /// <summary>
        /// Socket receive event. It splits the client's receive buffer into CRLF-terminated lines
        /// and parses each one in order, so a packet carrying several STATUS lines produces one
        /// STATUSPARSER call per line.
        /// </summary>
        object TCPCLIENT_OnSocketReceive_1 ( Object __Info__ )
            
            { 
            SocketEventInfo __args = (SocketEventInfo) __Info__ ;
            try
            {
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            
            CrestronString RECEIVED;
            // Per-event line buffer with room for 300 characters, smaller than the 500-character
            // SLINES buffer used on the serial path.
            RECEIVED  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 300, this );
            
            
            __context__.SourceCodeLine = 709;
            // Loops until the receive buffer is empty, so lines that arrive together in one event
            // are all handled before the event returns.
            while ( Functions.TestForTrue  ( Functions.BoolToInt( Functions.Length( TCPCLIENT.SocketRxBuf ) > 0 )) ) 
                { 
                __context__.SourceCodeLine = 711;
                // Gather takes text up to and including the CRLF out of the buffer. The delimiter
                // stays on the line, which is what the VALUELENGTH arithmetic in STATUSPARSER
                // expects.
                RECEIVED  .UpdateValue ( Functions.Gather( "\r\n" , TCPCLIENT.SocketRxBuf )  ) ; 
                __context__.SourceCodeLine = 712;
                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                    {
                    __context__.SourceCodeLine = 712;
                    Trace ( "Telnet Received= {0}" , RECEIVED ) ; 
                    }
                
                __context__.SourceCodeLine = 713;
                STATUSPARSER (  __context__ , RECEIVED ) ; 
                __context__.SourceCodeLine = 709;
                } 
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Serial counterpart of the socket receive handler. It pulls CRLF-terminated lines from
        /// RX$ into SLINES and hands each to STATUSPARSER.
        /// </summary>
        object RX__DOLLAR___OnChange_2 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 723;
            // Loops while RX$ holds data, so a burst containing several reply lines is parsed in
            // full within one change event.
            while ( Functions.TestForTrue  ( Functions.BoolToInt( Functions.Length( RX__DOLLAR__ ) > 0 )) ) 
                { 
                __context__.SourceCodeLine = 725;
                SLINES  .UpdateValue ( Functions.Gather( "\r\n" , RX__DOLLAR__ )  ) ; 
                __context__.SourceCodeLine = 726;
                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                    {
                    __context__.SourceCodeLine = 726;
                    Trace ( "Serial Received= {0}" , SLINES ) ; 
                    }
                
                __context__.SourceCodeLine = 727;
                STATUSPARSER (  __context__ , SLINES ) ; 
                __context__.SourceCodeLine = 723;
                } 
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends the new operation mode as "OPMODE n". OPERATIONMODE_FB, which gates the
        /// switch-mode and priority handlers, changes only when a later STATUS reply reports the
        /// mode.
        /// </summary>
        object OPERATIONMODE_OnChange_3 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 733;
            // The value is cast to short for the {0:d} format, so an input above 32767 would print
            // as a negative number. The same cast appears in every formatted command below.
            MakeString ( STEMPCOMMAND , "OPMODE {0:d}\r\n", (short)OPERATIONMODE  .UshortValue ) ; 
            __context__.SourceCodeLine = 734;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "HOSTMEETING n" for any input value. The acknowledgement leads to a delayed
        /// STATUS, whose display source and USB host values then drive HOSTMETTING_FB.
        /// </summary>
        object HOSTMETTING_OnChange_4 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 738;
            MakeString ( STEMPCOMMAND , "HOSTMEETING {0:d}\r\n", (short)HOSTMETTING  .UshortValue ) ; 
            __context__.SourceCodeLine = 739;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "DISPLAYSRC n" for inputs 0 through 3. Larger values are ignored without a trace.
        /// </summary>
        object DISPLAYSOURCE_OnChange_5 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 743;
            // The bound is below 4, so the feedback value 9 and anything else out of range never
            // reaches the device.
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( DISPLAYSOURCE  .UshortValue < 4 ))  ) 
                { 
                __context__.SourceCodeLine = 745;
                MakeString ( STEMPCOMMAND , "DISPLAYSRC {0:d}\r\n", (short)DISPLAYSOURCE  .UshortValue ) ; 
                __context__.SourceCodeLine = 746;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "SHARESRC n" for inputs 0 through 3; other values are ignored.
        /// </summary>
        object SHARESOURCE_OnChange_6 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 751;
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( SHARESOURCE  .UshortValue < 4 ))  ) 
                { 
                __context__.SourceCodeLine = 753;
                MakeString ( STEMPCOMMAND , "SHARESRC {0:d}\r\n", (short)SHARESOURCE  .UshortValue ) ; 
                __context__.SourceCodeLine = 754;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "LAPTOPSRC n" only for 1, 2 or 3. Unlike the display and share sources, 0 is also
        /// rejected.
        /// </summary>
        object LAPTOPSOURCE_OnChange_7 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 759;
            if ( Functions.TestForTrue  ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( LAPTOPSOURCE  .UshortValue < 4 ) ) && Functions.TestForTrue ( Functions.BoolToInt( LAPTOPSOURCE  .UshortValue > 0 ) ) )) ) 
                { 
                __context__.SourceCodeLine = 761;
                MakeString ( STEMPCOMMAND , "LAPTOPSRC {0:d}\r\n", (short)LAPTOPSOURCE  .UshortValue ) ; 
                __context__.SourceCodeLine = 762;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "USBHOST n" for inputs 0 through 3. The parser folds a reported 4 to 0, so the
        /// feedback stays within the same range the input accepts.
        /// </summary>
        object USB_HOST_OnChange_8 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 768;
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( USB_HOST  .UshortValue < 4 ))  ) 
                { 
                __context__.SourceCodeLine = 770;
                MakeString ( STEMPCOMMAND , "USBHOST {0:d}\r\n", (short)USB_HOST  .UshortValue ) ; 
                __context__.SourceCodeLine = 771;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "PRIORHOSTMEETING n" for any value. Its acknowledgement copies the input straight
        /// to HOSTMEETINGPRIORITY_FB, without waiting for STATUS.
        /// </summary>
        object HOSTMEETINGPRIORITY_OnChange_9 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 777;
            MakeString ( STEMPCOMMAND , "PRIORHOSTMEETING {0:d}\r\n", (short)HOSTMEETINGPRIORITY  .UshortValue ) ; 
            __context__.SourceCodeLine = 778;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "USBHOSTSWMODE n" only while the device last reported operation mode 2. In any
        /// other mode the request is dropped, with a trace when DEBUG is high.
        /// </summary>
        object USBSWITCHMODE_OnChange_10 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 784;
            // The gate reads the reported feedback, not the OPERATIONMODE input. Right after
            // changing the mode, it still sees the old value until the delayed STATUS after the
            // OPMODE acknowledgement updates it. At startup it is 9, so every gated request is
            // refused until a reply reports 2.
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( OPERATIONMODE_FB  .Value == 2 ))  ) 
                { 
                __context__.SourceCodeLine = 786;
                MakeString ( STEMPCOMMAND , "USBHOSTSWMODE {0:d}\r\n", (short)USBSWITCHMODE  .UshortValue ) ; 
                __context__.SourceCodeLine = 787;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 789;
                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                    {
                    __context__.SourceCodeLine = 790;
                    Trace ( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "PRIORUSBHOST n" under the same operation-mode-2 gate as the switch-mode handlers.
        /// </summary>
        object USBPRIORITY_OnChange_11 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 794;
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( OPERATIONMODE_FB  .Value == 2 ))  ) 
                { 
                __context__.SourceCodeLine = 796;
                MakeString ( STEMPCOMMAND , "PRIORUSBHOST {0:d}\r\n", (short)USBPRIORITY  .UshortValue ) ; 
                __context__.SourceCodeLine = 797;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 799;
                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                    {
                    __context__.SourceCodeLine = 800;
                    Trace ( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "DISPLAYSWMODE n" under the operation-mode-2 gate; otherwise the request is
        /// dropped.
        /// </summary>
        object DISPLAYSWITCHMODE_OnChange_12 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 804;
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( OPERATIONMODE_FB  .Value == 2 ))  ) 
                { 
                __context__.SourceCodeLine = 806;
                MakeString ( STEMPCOMMAND , "DISPLAYSWMODE {0:d}\r\n", (short)DISPLAYSWITCHMODE  .UshortValue ) ; 
                __context__.SourceCodeLine = 807;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 809;
                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                    {
                    __context__.SourceCodeLine = 810;
                    Trace ( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "PRIORDISPLAYSRC n" under the operation-mode-2 gate.
        /// </summary>
        object DISPLAYPRIORITY_OnChange_13 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 814;
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( OPERATIONMODE_FB  .Value == 2 ))  ) 
                { 
                __context__.SourceCodeLine = 816;
                MakeString ( STEMPCOMMAND , "PRIORDISPLAYSRC {0:d}\r\n", (short)DISPLAYPRIORITY  .UshortValue ) ; 
                __context__.SourceCodeLine = 817;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 819;
                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                    {
                    __context__.SourceCodeLine = 820;
                    Trace ( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "SHARESWMODE n" under the operation-mode-2 gate.
        /// </summary>
        object SHARESWITCHMODE_OnChange_14 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 824;
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( OPERATIONMODE_FB  .Value == 2 ))  ) 
                { 
                __context__.SourceCodeLine = 826;
                MakeString ( STEMPCOMMAND , "SHARESWMODE {0:d}\r\n", (short)SHARESWITCHMODE  .UshortValue ) ; 
                __context__.SourceCodeLine = 827;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 829;
                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                    {
                    __context__.SourceCodeLine = 830;
                    Trace ( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "PRIORSHARESRC n" under the operation-mode-2 gate.
        /// </summary>
        object SHAREPRIORITY_OnChange_15 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 834;
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( OPERATIONMODE_FB  .Value == 2 ))  ) 
                { 
                __context__.SourceCodeLine = 836;
                MakeString ( STEMPCOMMAND , "PRIORSHARESRC {0:d}\r\n", (short)SHAREPRIORITY  .UshortValue ) ; 
                __context__.SourceCodeLine = 837;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 839;
                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                    {
                    __context__.SourceCodeLine = 840;
                    Trace ( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "LAPTOPSWMODE n" under the operation-mode-2 gate.
        /// </summary>
        object LAPTOPSWITCHMODE_OnChange_16 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 844;
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( OPERATIONMODE_FB  .Value == 2 ))  ) 
                { 
                __context__.SourceCodeLine = 846;
                MakeString ( STEMPCOMMAND , "LAPTOPSWMODE {0:d}\r\n", (short)LAPTOPSWITCHMODE  .UshortValue ) ; 
                __context__.SourceCodeLine = 847;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 849;
                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                    {
                    __context__.SourceCodeLine = 850;
                    Trace ( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "PRIORLAPTOPSRC n" under the operation-mode-2 gate and only for values above 0,
        /// matching the laptop source handler's rejection of 0.
        /// </summary>
        object LAPTOPPRIORITY_OnChange_17 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 854;
            // Both conditions must hold. A 0 in mode 2 also produces the "Not supported" trace,
            // even though the mode is the supported one.
            if ( Functions.TestForTrue  ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( OPERATIONMODE_FB  .Value == 2 ) ) && Functions.TestForTrue ( Functions.BoolToInt( LAPTOPPRIORITY  .UshortValue > 0 ) ) )) ) 
                { 
                __context__.SourceCodeLine = 856;
                MakeString ( STEMPCOMMAND , "PRIORLAPTOPSRC {0:d}\r\n", (short)LAPTOPPRIORITY  .UshortValue ) ; 
                __context__.SourceCodeLine = 857;
                SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 859;
                if ( Functions.TestForTrue  ( DEBUG  .Value)  ) 
                    {
                    __context__.SourceCodeLine = 860;
                    Trace ( "Not supported in current Operation Mode") ; 
                    }
                
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// A rising edge on POLL requests one STATUS through the poll gate. Pulses while the gate
        /// is closed are ignored rather than queued.
        /// </summary>
        object POLL_OnPush_18 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 864;
            POLLING (  __context__  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends REBOOT. Its acknowledgement is only traced, so feedback refreshes on the next poll
        /// after the device answers again.
        /// </summary>
        object REBOOT_OnPush_19 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 868;
            SENDSTORECOMMAND (  __context__ , "REBOOT\r\n"  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "RSTR 0". STATUSPARSER recognises the acknowledgement by "RSTR" in MCOMMAND and
        /// schedules the four-second follow-up that re-enables telnet and requests STATUS.
        /// </summary>
        object FACTORYDEFAULT_OnPush_20 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 873;
            SENDSTORECOMMAND (  __context__ , "RSTR 0\r\n"  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends VERSION and marks it like a status request, so its closing ACK publishes the
        /// firmware text. Its data lines are not parsed, because the key=value parsing requires
        /// STATUS in MCOMMAND.
        /// </summary>
        object VERSION_OnPush_21 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 877;
            SENDSTORECOMMAND (  __context__ , "VERSION\r\n"  ) ; 
            __context__.SourceCodeLine = 878;
            ISTATUSREQUEST = (ushort) ( 1 ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends STATUS directly, bypassing the poll gate, and marks the request so the closing ACK
        /// publishes the firmware and host-meeting text.
        /// </summary>
        object STATUS_OnPush_22 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 882;
            SENDSTORECOMMAND (  __context__ , "STATUS\r\n"  ) ; 
            __context__.SourceCodeLine = 883;
            ISTATUSREQUEST = (ushort) ( 1 ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends HOSTBUTTON. Its acknowledgement falls into the catch-all branch, which requests
        /// STATUS half a second later.
        /// </summary>
        object HOST_BUTTON_OnPush_23 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 887;
            SENDSTORECOMMAND (  __context__ , "HOSTBUTTON\r\n"  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Runs on both edges of MODULE_ENABLE. It resets the handshake and empties the ring by
        /// index, then connects in IP mode when enabled and disconnects in every other case.
        /// </summary>
        object MODULE_ENABLE_OnChange_24 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 891;
            // Both indexes go back to 1 and IREADY to 1, so stale entries are abandoned and the
            // next command is sent immediately.
            IREADY = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 892;
            INEXTSEND = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 893;
            INEXTSTORE = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 894;
            DEVICECONNECTED_FB  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 896;
            // Only an enabled module in IP mode opens the socket. The socket status events that
            // follow arm the two-second re-check that sends the scaler queries once connected.
            if ( Functions.TestForTrue  ( Functions.BoolToInt( Functions.TestForTrue ( Functions.BoolToInt( MODULE_ENABLE  .Value == 1 ) ) && Functions.TestForTrue ( Functions.BoolToInt( COMMMODE == "IP") ) ))  ) 
                { 
                __context__.SourceCodeLine = 898;
                Functions.SocketConnectClient (  TCPCLIENT , IP  , (ushort)( 23 ), (ushort)( 0 )) ; 
                } 
            
            else 
                {
                __context__.SourceCodeLine = 902;
                // Disconnection also runs in serial mode and whenever the module is disabled,
                // whether or not a connection exists.
                Functions.SocketDisconnectClient (  TCPCLIENT ) ; 
                }
            
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "CECPOWER 1". Its acknowledgement is consumed without a follow-up STATUS, since no
        /// feedback output reflects CEC power.
        /// </summary>
        object DISPLAYCECPOWERON_OnPush_25 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 907;
            SENDSTORECOMMAND (  __context__ , "CECPOWER 1\r\n"  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "CECPOWER 0", handled like the power-on command.
        /// </summary>
        object DISPLAYCECPOWEROFF_OnPush_26 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 911;
            SENDSTORECOMMAND (  __context__ , "CECPOWER 0\r\n"  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Toggles CEC pass-through by sending the logical inverse of the current feedback. With
        /// CECPASSTHOUGH_FB at 1 the command is "CECPASSTHROUGHEN 0". The feedback itself changes
        /// only when the delayed STATUS after the acknowledgement reports the new value.
        /// </summary>
        object CECPASSTHOUGH_OnPush_27 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 915;
            // Functions.Not yields 1 for 0 and 0 for any nonzero value, so the command always
            // carries 0 or 1.
            MakeString ( STEMPCOMMAND , "CECPASSTHROUGHEN {0:d}\r\n", (short)
            Functions.Not( CECPASSTHOUGH_FB  .Value ) ) ; 
            __context__.SourceCodeLine = 916;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Toggles automatic CEC power the same way: it sends the inverse of AUTOHDMICECPOWER_FB
        /// and relies on the follow-up STATUS to update the feedback.
        /// </summary>
        object AUTOHDMICECPOWER_OnPush_28 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 920;
            MakeString ( STEMPCOMMAND , "AUTOHDMICECPWR {0:d}\r\n", (short)
            Functions.Not( AUTOHDMICECPOWER_FB  .Value ) ) ; 
            __context__.SourceCodeLine = 921;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "USBDEVEN 0 n" for the room PC port. The matching USBDEVEN0 key in a STATUS reply
        /// updates USBDEVICEPOWER_ROOMPC_FB.
        /// </summary>
        object USBDEVICEPOWER_ROOMPC_OnChange_29 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 925;
            MakeString ( STEMPCOMMAND , "USBDEVEN 0 {0:d}\r\n", (short)USBDEVICEPOWER_ROOMPC  .UshortValue ) ; 
            __context__.SourceCodeLine = 926;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "USBDEVEN 1 n" for the laptop USB-C port, reflected by the USBDEVEN1 key.
        /// </summary>
        object USBDEVICEPOWER_LUSBC_OnChange_30 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 930;
            MakeString ( STEMPCOMMAND , "USBDEVEN 1 {0:d}\r\n", (short)USBDEVICEPOWER_LUSBC  .UshortValue ) ; 
            __context__.SourceCodeLine = 931;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "USBDEVEN 2 n" for the laptop HDMI port, reflected by the USBDEVEN2 key.
        /// </summary>
        object USBDEVICEPOWER_LHDMI_OnChange_31 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 936;
            MakeString ( STEMPCOMMAND , "USBDEVEN 2 {0:d}\r\n", (short)USBDEVICEPOWER_LHDMI  .UshortValue ) ; 
            __context__.SourceCodeLine = 937;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Sends "USBDEVEN 3 n" for the no-host port, reflected by the USBDEVEN3 key.
        /// </summary>
        object USBDEVICEPOWER_NOHOST_OnChange_32 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 941;
            MakeString ( STEMPCOMMAND , "USBDEVEN 3 {0:d}\r\n", (short)USBDEVICEPOWER_NOHOST  .UshortValue ) ; 
            __context__.SourceCodeLine = 942;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Toggles scaler 0 by sending the inverse of DISPLAYSCALER_FB. The acknowledgement sets
        /// the feedback from character 10 of the sent text, so the output flips as soon as the
        /// device acknowledges, without waiting for STATUS.
        /// </summary>
        object DISPLAYSCALER_OnPush_33 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 946;
            // With the feedback at 0 this builds "SCALER 0 1", whose character 10 is the 1 that
            // STATUSPARSER later reads back.
            MakeString ( STEMPCOMMAND , "SCALER 0 {0:d}\r\n", (short)
            Functions.Not( DISPLAYSCALER_FB  .Value ) ) ; 
            __context__.SourceCodeLine = 947;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Toggles scaler 1 from SHARESCALER_FB, with the same character-10 read-back on
        /// acknowledgement.
        /// </summary>
        object SHARESCALER_OnPush_34 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 951;
            MakeString ( STEMPCOMMAND , "SCALER 1 {0:d}\r\n", (short)
            Functions.Not( SHARESCALER_FB  .Value ) ) ; 
            __context__.SourceCodeLine = 952;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    
        /// <summary>
        /// Toggles scaler 2 from LAPTOPSCALER_FB, with the same character-10 read-back on
        /// acknowledgement.
        /// </summary>
        object LAPTOPSCALER_OnPush_35 ( Object __EventInfo__ )
    
            { 
            SignalEventArgs __args = (SignalEventArgs) __EventInfo__ ;
            try
            {
            
            SplusExecutionContext __context__ = SplusThreadStartCode(__args);
            
            __context__.SourceCodeLine = 956;
            MakeString ( STEMPCOMMAND , "SCALER 2 {0:d}\r\n", (short)
            Functions.Not( LAPTOPSCALER_FB  .Value ) ) ; 
            __context__.SourceCodeLine = 957;
            SENDSTORECOMMAND (  __context__ , STEMPCOMMAND  ) ; 
            
        
        
            }
            catch(Exception e) { ObjectCatchHandler(e); }
            finally { ObjectFinallyHandler(__args); }
            return this;
            
        }
        
    
    /// <summary>
    /// Startup sequence, run once the runtime finishes initialisation. It seeds the handshake, the
    /// ring and the feedback outputs so that the first device reply publishes real values.
    /// </summary>
    public override object FunctionMain (  object __obj__ ) 
        { 
        try
        {
            SplusExecutionContext __context__ = SplusFunctionMainStartCode();
            
            __context__.SourceCodeLine = 966;
            // Waits until the runtime reports initialisation complete, so the outputs and
            // parameters are set up before they are written or read.
            WaitForInitializationComplete ( ) ; 
            __context__.SourceCodeLine = 968;
            DEVICECONNECTED_FB  .Value = (ushort) ( 0 ) ; 
            __context__.SourceCodeLine = 970;
            // The module starts idle with an empty ring (both indexes 1), so the first command is
            // sent immediately.
            IREADY = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 971;
            INEXTSEND = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 972;
            INEXTSTORE = (ushort) ( 1 ) ; 
            __context__.SourceCodeLine = 974;
            // Both start at 5 and therefore compare equal until a STATUS reply reports the real
            // display source and USB host.
            IDISPLAYSRC = (ushort) ( 5 ) ; 
            __context__.SourceCodeLine = 975;
            IUSBHOST = (ushort) ( 5 ) ; 
            __context__.SourceCodeLine = 976;
            // Clears all 21 slots, including the unused slot 0, so no leftover text can be sent
            // from the ring.
            Functions.SetArray ( SQUEUE , "" ) ; 
            __context__.SourceCodeLine = 978;
            // In serial mode the poll gate starts open, so the first POLL pulse sends STATUS. In
            // IP mode it stays closed until POLLDELAY or the reply timeout opens it after the
            // first traffic.
            if ( Functions.TestForTrue  ( Functions.BoolToInt ( COMMMODE == "Serial") )  ) 
                {
                __context__.SourceCodeLine = 979;
                READYTOPOLL = (ushort) ( 1 ) ; 
                }
            
            __context__.SourceCodeLine = 981;
            // Every numeric feedback starts at 9. Because each parsed value is published only when
            // it differs from the current output, whatever the first STATUS reply reports is
            // published, unless it is also 9. The display source 9 also makes the host-meeting
            // switch yield "None".
            DISPLAYSOURCE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 982;
            SHARESOURCE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 983;
            LAPTOPSOURCE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 984;
            USB_HOST_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 985;
            HOSTMEETINGPRIORITY_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 986;
            OPERATIONMODE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 987;
            USBSWITCHMODE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 988;
            USBPRIORITY_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 989;
            DISPLAYSWITCHMODE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 990;
            DISPLAYPRIORITY_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 991;
            SHARESWITCHMODE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 992;
            SHAREPRIORITY_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 993;
            LAPTOPSWITCHMODE_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 994;
            LAPTOPPRIORITY_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 995;
            USBDEVICEPOWER_ROOMPC_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 996;
            USBDEVICEPOWER_LUSBC_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 997;
            USBDEVICEPOWER_LHDMI_FB  .Value = (ushort) ( 9 ) ; 
            __context__.SourceCodeLine = 998;
            USBDEVICEPOWER_NOHOST_FB  .Value = (ushort) ( 9 ) ; 
            
            
        }
        catch(Exception e) { ObjectCatchHandler(e); }
        finally { ObjectFinallyHandler(); }
        return __obj__;
        }
        
        
    /// <summary>
    /// Builds every string buffer, signal object and wait delegate, registers each signal under its
    /// index, and binds the event handlers. The runtime calls it before FunctionMain, and every
    /// field used by the handlers is created here.
    /// </summary>
    public override void LogosSplusInitialize()
    {
        _SplusNVRAM = new SplusNVRAM( this );
        
        LASTCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 10, this );
        SLINES  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        STEMPCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        MCOMMAND  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 500, this );
        SFIRMVERSION  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 5, this );
        SMAC  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 17, this );
        SIP  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        SFIRMMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 5, this );
        SSUBNETMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        SGATEWAYMEM  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 15, this );
        SMAJOR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
        SMINOR  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 2, this );
        SLINKLENGTH  = new CrestronString( CrestronStringEncoding.eEncodingASCII, 4, this );
        // Four video slots so the parser can use indexes 1 to 3 directly; slot 0 is left unused.
        SVIDEOMEM  = new CrestronString[ 4 ];
        for( uint i = 0; i < 4; i++ )
        {
            SVIDEOMEM [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 50, this );
        }
        
        // Twenty-one slots of 1024 characters so the ring indexes 1 to 20 can address the array
        // directly.
        SQUEUE  = new CrestronString[ 21 ];
        for( uint i = 0; i < 21; i++ )
        {
            SQUEUE [i] = new CrestronString( CrestronStringEncoding.eEncodingASCII, 1024, this );
        }
        
        // The socket client gets a 1024-byte receive buffer, which the receive handler empties
        // line by line.
        TCPCLIENT = new SplusTcpClient( 1024, this );
        
        // Each input is created with its index constant and added to the input list under the same
        // key. Both must use the same constant, or the signal and its registration would disagree.
        MODULE_ENABLE = new DigitalInput( MODULE_ENABLE__DigitalInput__, this );
        m_DigitalInputList.Add( MODULE_ENABLE__DigitalInput__, MODULE_ENABLE );
        
        HOST_BUTTON = new DigitalInput( HOST_BUTTON__DigitalInput__, this );
        m_DigitalInputList.Add( HOST_BUTTON__DigitalInput__, HOST_BUTTON );
        
        FACTORYDEFAULT = new DigitalInput( FACTORYDEFAULT__DigitalInput__, this );
        m_DigitalInputList.Add( FACTORYDEFAULT__DigitalInput__, FACTORYDEFAULT );
        
        REBOOT = new DigitalInput( REBOOT__DigitalInput__, this );
        m_DigitalInputList.Add( REBOOT__DigitalInput__, REBOOT );
        
        VERSION = new DigitalInput( VERSION__DigitalInput__, this );
        m_DigitalInputList.Add( VERSION__DigitalInput__, VERSION );
        
        STATUS = new DigitalInput( STATUS__DigitalInput__, this );
        m_DigitalInputList.Add( STATUS__DigitalInput__, STATUS );
        
        DISPLAYSCALER = new DigitalInput( DISPLAYSCALER__DigitalInput__, this );
        m_DigitalInputList.Add( DISPLAYSCALER__DigitalInput__, DISPLAYSCALER );
        
        SHARESCALER = new DigitalInput( SHARESCALER__DigitalInput__, this );
        m_DigitalInputList.Add( SHARESCALER__DigitalInput__, SHARESCALER );
        
        LAPTOPSCALER = new DigitalInput( LAPTOPSCALER__DigitalInput__, this );
        m_DigitalInputList.Add( LAPTOPSCALER__DigitalInput__, LAPTOPSCALER );
        
        DISPLAYCECPOWERON = new DigitalInput( DISPLAYCECPOWERON__DigitalInput__, this );
        m_DigitalInputList.Add( DISPLAYCECPOWERON__DigitalInput__, DISPLAYCECPOWERON );
        
        DISPLAYCECPOWEROFF = new DigitalInput( DISPLAYCECPOWEROFF__DigitalInput__, this );
        m_DigitalInputList.Add( DISPLAYCECPOWEROFF__DigitalInput__, DISPLAYCECPOWEROFF );
        
        CECPASSTHOUGH = new DigitalInput( CECPASSTHOUGH__DigitalInput__, this );
        m_DigitalInputList.Add( CECPASSTHOUGH__DigitalInput__, CECPASSTHOUGH );
        
        AUTOHDMICECPOWER = new DigitalInput( AUTOHDMICECPOWER__DigitalInput__, this );
        m_DigitalInputList.Add( AUTOHDMICECPOWER__DigitalInput__, AUTOHDMICECPOWER );
        
        POLL = new DigitalInput( POLL__DigitalInput__, this );
        m_DigitalInputList.Add( POLL__DigitalInput__, POLL );
        
        DEBUG = new DigitalInput( DEBUG__DigitalInput__, this );
        m_DigitalInputList.Add( DEBUG__DigitalInput__, DEBUG );
        
        DEVICECONNECTED_FB = new DigitalOutput( DEVICECONNECTED_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( DEVICECONNECTED_FB__DigitalOutput__, DEVICECONNECTED_FB );
        
        CECPASSTHOUGH_FB = new DigitalOutput( CECPASSTHOUGH_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( CECPASSTHOUGH_FB__DigitalOutput__, CECPASSTHOUGH_FB );
        
        AUTOHDMICECPOWER_FB = new DigitalOutput( AUTOHDMICECPOWER_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( AUTOHDMICECPOWER_FB__DigitalOutput__, AUTOHDMICECPOWER_FB );
        
        DISPLAYSCALER_FB = new DigitalOutput( DISPLAYSCALER_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( DISPLAYSCALER_FB__DigitalOutput__, DISPLAYSCALER_FB );
        
        SHARESCALER_FB = new DigitalOutput( SHARESCALER_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( SHARESCALER_FB__DigitalOutput__, SHARESCALER_FB );
        
        LAPTOPSCALER_FB = new DigitalOutput( LAPTOPSCALER_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( LAPTOPSCALER_FB__DigitalOutput__, LAPTOPSCALER_FB );
        
        LINK_FB = new DigitalOutput( LINK_FB__DigitalOutput__, this );
        m_DigitalOutputList.Add( LINK_FB__DigitalOutput__, LINK_FB );
        
        HOSTMETTING = new AnalogInput( HOSTMETTING__AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOSTMETTING__AnalogSerialInput__, HOSTMETTING );
        
        HOSTMEETINGPRIORITY = new AnalogInput( HOSTMEETINGPRIORITY__AnalogSerialInput__, this );
        m_AnalogInputList.Add( HOSTMEETINGPRIORITY__AnalogSerialInput__, HOSTMEETINGPRIORITY );
        
        DISPLAYSOURCE = new AnalogInput( DISPLAYSOURCE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( DISPLAYSOURCE__AnalogSerialInput__, DISPLAYSOURCE );
        
        SHARESOURCE = new AnalogInput( SHARESOURCE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SHARESOURCE__AnalogSerialInput__, SHARESOURCE );
        
        USB_HOST = new AnalogInput( USB_HOST__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USB_HOST__AnalogSerialInput__, USB_HOST );
        
        LAPTOPSOURCE = new AnalogInput( LAPTOPSOURCE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( LAPTOPSOURCE__AnalogSerialInput__, LAPTOPSOURCE );
        
        OPERATIONMODE = new AnalogInput( OPERATIONMODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( OPERATIONMODE__AnalogSerialInput__, OPERATIONMODE );
        
        USBSWITCHMODE = new AnalogInput( USBSWITCHMODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBSWITCHMODE__AnalogSerialInput__, USBSWITCHMODE );
        
        USBPRIORITY = new AnalogInput( USBPRIORITY__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBPRIORITY__AnalogSerialInput__, USBPRIORITY );
        
        DISPLAYSWITCHMODE = new AnalogInput( DISPLAYSWITCHMODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( DISPLAYSWITCHMODE__AnalogSerialInput__, DISPLAYSWITCHMODE );
        
        DISPLAYPRIORITY = new AnalogInput( DISPLAYPRIORITY__AnalogSerialInput__, this );
        m_AnalogInputList.Add( DISPLAYPRIORITY__AnalogSerialInput__, DISPLAYPRIORITY );
        
        SHARESWITCHMODE = new AnalogInput( SHARESWITCHMODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SHARESWITCHMODE__AnalogSerialInput__, SHARESWITCHMODE );
        
        SHAREPRIORITY = new AnalogInput( SHAREPRIORITY__AnalogSerialInput__, this );
        m_AnalogInputList.Add( SHAREPRIORITY__AnalogSerialInput__, SHAREPRIORITY );
        
        LAPTOPSWITCHMODE = new AnalogInput( LAPTOPSWITCHMODE__AnalogSerialInput__, this );
        m_AnalogInputList.Add( LAPTOPSWITCHMODE__AnalogSerialInput__, LAPTOPSWITCHMODE );
        
        LAPTOPPRIORITY = new AnalogInput( LAPTOPPRIORITY__AnalogSerialInput__, this );
        m_AnalogInputList.Add( LAPTOPPRIORITY__AnalogSerialInput__, LAPTOPPRIORITY );
        
        USBDEVICEPOWER_ROOMPC = new AnalogInput( USBDEVICEPOWER_ROOMPC__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBDEVICEPOWER_ROOMPC__AnalogSerialInput__, USBDEVICEPOWER_ROOMPC );
        
        USBDEVICEPOWER_LUSBC = new AnalogInput( USBDEVICEPOWER_LUSBC__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBDEVICEPOWER_LUSBC__AnalogSerialInput__, USBDEVICEPOWER_LUSBC );
        
        USBDEVICEPOWER_LHDMI = new AnalogInput( USBDEVICEPOWER_LHDMI__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBDEVICEPOWER_LHDMI__AnalogSerialInput__, USBDEVICEPOWER_LHDMI );
        
        USBDEVICEPOWER_NOHOST = new AnalogInput( USBDEVICEPOWER_NOHOST__AnalogSerialInput__, this );
        m_AnalogInputList.Add( USBDEVICEPOWER_NOHOST__AnalogSerialInput__, USBDEVICEPOWER_NOHOST );
        
        TELNETSOCKETSTATUS_FB = new AnalogOutput( TELNETSOCKETSTATUS_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( TELNETSOCKETSTATUS_FB__AnalogSerialOutput__, TELNETSOCKETSTATUS_FB );
        
        DISPLAYSOURCE_FB = new AnalogOutput( DISPLAYSOURCE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( DISPLAYSOURCE_FB__AnalogSerialOutput__, DISPLAYSOURCE_FB );
        
        SHARESOURCE_FB = new AnalogOutput( SHARESOURCE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( SHARESOURCE_FB__AnalogSerialOutput__, SHARESOURCE_FB );
        
        USB_HOST_FB = new AnalogOutput( USB_HOST_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USB_HOST_FB__AnalogSerialOutput__, USB_HOST_FB );
        
        LAPTOPSOURCE_FB = new AnalogOutput( LAPTOPSOURCE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( LAPTOPSOURCE_FB__AnalogSerialOutput__, LAPTOPSOURCE_FB );
        
        HOSTMEETINGPRIORITY_FB = new AnalogOutput( HOSTMEETINGPRIORITY_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( HOSTMEETINGPRIORITY_FB__AnalogSerialOutput__, HOSTMEETINGPRIORITY_FB );
        
        OPERATIONMODE_FB = new AnalogOutput( OPERATIONMODE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( OPERATIONMODE_FB__AnalogSerialOutput__, OPERATIONMODE_FB );
        
        USBSWITCHMODE_FB = new AnalogOutput( USBSWITCHMODE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBSWITCHMODE_FB__AnalogSerialOutput__, USBSWITCHMODE_FB );
        
        USBPRIORITY_FB = new AnalogOutput( USBPRIORITY_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBPRIORITY_FB__AnalogSerialOutput__, USBPRIORITY_FB );
        
        DISPLAYSWITCHMODE_FB = new AnalogOutput( DISPLAYSWITCHMODE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( DISPLAYSWITCHMODE_FB__AnalogSerialOutput__, DISPLAYSWITCHMODE_FB );
        
        DISPLAYPRIORITY_FB = new AnalogOutput( DISPLAYPRIORITY_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( DISPLAYPRIORITY_FB__AnalogSerialOutput__, DISPLAYPRIORITY_FB );
        
        SHARESWITCHMODE_FB = new AnalogOutput( SHARESWITCHMODE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( SHARESWITCHMODE_FB__AnalogSerialOutput__, SHARESWITCHMODE_FB );
        
        SHAREPRIORITY_FB = new AnalogOutput( SHAREPRIORITY_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( SHAREPRIORITY_FB__AnalogSerialOutput__, SHAREPRIORITY_FB );
        
        LAPTOPSWITCHMODE_FB = new AnalogOutput( LAPTOPSWITCHMODE_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( LAPTOPSWITCHMODE_FB__AnalogSerialOutput__, LAPTOPSWITCHMODE_FB );
        
        LAPTOPPRIORITY_FB = new AnalogOutput( LAPTOPPRIORITY_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( LAPTOPPRIORITY_FB__AnalogSerialOutput__, LAPTOPPRIORITY_FB );
        
        USBDEVICEPOWER_ROOMPC_FB = new AnalogOutput( USBDEVICEPOWER_ROOMPC_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBDEVICEPOWER_ROOMPC_FB__AnalogSerialOutput__, USBDEVICEPOWER_ROOMPC_FB );
        
        USBDEVICEPOWER_LUSBC_FB = new AnalogOutput( USBDEVICEPOWER_LUSBC_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBDEVICEPOWER_LUSBC_FB__AnalogSerialOutput__, USBDEVICEPOWER_LUSBC_FB );
        
        USBDEVICEPOWER_LHDMI_FB = new AnalogOutput( USBDEVICEPOWER_LHDMI_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBDEVICEPOWER_LHDMI_FB__AnalogSerialOutput__, USBDEVICEPOWER_LHDMI_FB );
        
        USBDEVICEPOWER_NOHOST_FB = new AnalogOutput( USBDEVICEPOWER_NOHOST_FB__AnalogSerialOutput__, this );
        m_AnalogOutputList.Add( USBDEVICEPOWER_NOHOST_FB__AnalogSerialOutput__, USBDEVICEPOWER_NOHOST_FB );
        
        FIRMV = new StringOutput( FIRMV__AnalogSerialOutput__, this );
        m_StringOutputList.Add( FIRMV__AnalogSerialOutput__, FIRMV );
        
        IP_ADDRESS = new StringOutput( IP_ADDRESS__AnalogSerialOutput__, this );
        m_StringOutputList.Add( IP_ADDRESS__AnalogSerialOutput__, IP_ADDRESS );
        
        IP_SUBNETMASK = new StringOutput( IP_SUBNETMASK__AnalogSerialOutput__, this );
        m_StringOutputList.Add( IP_SUBNETMASK__AnalogSerialOutput__, IP_SUBNETMASK );
        
        IP_GATEWAY = new StringOutput( IP_GATEWAY__AnalogSerialOutput__, this );
        m_StringOutputList.Add( IP_GATEWAY__AnalogSerialOutput__, IP_GATEWAY );
        
        MAC_ADDRESS = new StringOutput( MAC_ADDRESS__AnalogSerialOutput__, this );
        m_StringOutputList.Add( MAC_ADDRESS__AnalogSerialOutput__, MAC_ADDRESS );
        
        HOSTMETTING_FB = new StringOutput( HOSTMETTING_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( HOSTMETTING_FB__AnalogSerialOutput__, HOSTMETTING_FB );
        
        USBC_VIDEO_FB = new StringOutput( USBC_VIDEO_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( USBC_VIDEO_FB__AnalogSerialOutput__, USBC_VIDEO_FB );
        
        LAPTOP_VIDEO_FB = new StringOutput( LAPTOP_VIDEO_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( LAPTOP_VIDEO_FB__AnalogSerialOutput__, LAPTOP_VIDEO_FB );
        
        ROOMPC_VIDEO_FB = new StringOutput( ROOMPC_VIDEO_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( ROOMPC_VIDEO_FB__AnalogSerialOutput__, ROOMPC_VIDEO_FB );
        
        LINKLENGTH_FB = new StringOutput( LINKLENGTH_FB__AnalogSerialOutput__, this );
        m_StringOutputList.Add( LINKLENGTH_FB__AnalogSerialOutput__, LINKLENGTH_FB );
        
        TX__DOLLAR__ = new StringOutput( TX__DOLLAR____AnalogSerialOutput__, this );
        m_StringOutputList.Add( TX__DOLLAR____AnalogSerialOutput__, TX__DOLLAR__ );
        
        // RX$ is a buffer input of up to 65534 characters, so a burst of reply lines accumulates
        // until the change handler gathers it.
        RX__DOLLAR__ = new BufferInput( RX__DOLLAR____AnalogSerialInput__, 65534, this );
        m_StringInputList.Add( RX__DOLLAR____AnalogSerialInput__, RX__DOLLAR__ );
        
        // Both string parameters are registered under keys 10 and 11 from the constants above.
        COMMMODE = new StringParameter( COMMMODE__Parameter__, this );
        m_ParameterList.Add( COMMMODE__Parameter__, COMMMODE );
        
        IP = new StringParameter( IP__Parameter__, this );
        m_ParameterList.Add( IP__Parameter__, IP );
        
        
        // Each wait name passed to CreateWait is paired with its delegate here, so the named waits
        // can only call the methods bound below.
        WTIMEOUT_Callback = new WaitFunction( WTIMEOUT_CallbackFn );
        POLLDELAY_Callback = new WaitFunction( POLLDELAY_CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_20___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_20___CallbackFn );
        __SPLS_TMPVAR__WAITLABEL_21___Callback = new WaitFunction( __SPLS_TMPVAR__WAITLABEL_21___CallbackFn );
        TELNETDELAY_Callback = new WaitFunction( TELNETDELAY_CallbackFn );
        
        // Socket status and receive events drive the telnet path. RX$ changes drive the serial
        // path, and both paths end in STATUSPARSER.
        TCPCLIENT.OnSocketStatus.Add( new SocketHandlerWrapper( TCPCLIENT_OnSocketStatus_0, false ) );
        TCPCLIENT.OnSocketReceive.Add( new SocketHandlerWrapper( TCPCLIENT_OnSocketReceive_1, false ) );
        RX__DOLLAR__.OnSerialChange.Add( new InputChangeHandlerWrapper( RX__DOLLAR___OnChange_2, false ) );
        OPERATIONMODE.OnAnalogChange.Add( new InputChangeHandlerWrapper( OPERATIONMODE_OnChange_3, false ) );
        HOSTMETTING.OnAnalogChange.Add( new InputChangeHandlerWrapper( HOSTMETTING_OnChange_4, false ) );
        DISPLAYSOURCE.OnAnalogChange.Add( new InputChangeHandlerWrapper( DISPLAYSOURCE_OnChange_5, false ) );
        SHARESOURCE.OnAnalogChange.Add( new InputChangeHandlerWrapper( SHARESOURCE_OnChange_6, false ) );
        LAPTOPSOURCE.OnAnalogChange.Add( new InputChangeHandlerWrapper( LAPTOPSOURCE_OnChange_7, false ) );
        USB_HOST.OnAnalogChange.Add( new InputChangeHandlerWrapper( USB_HOST_OnChange_8, false ) );
        HOSTMEETINGPRIORITY.OnAnalogChange.Add( new InputChangeHandlerWrapper( HOSTMEETINGPRIORITY_OnChange_9, false ) );
        USBSWITCHMODE.OnAnalogChange.Add( new InputChangeHandlerWrapper( USBSWITCHMODE_OnChange_10, false ) );
        USBPRIORITY.OnAnalogChange.Add( new InputChangeHandlerWrapper( USBPRIORITY_OnChange_11, false ) );
        DISPLAYSWITCHMODE.OnAnalogChange.Add( new InputChangeHandlerWrapper( DISPLAYSWITCHMODE_OnChange_12, false ) );
        DISPLAYPRIORITY.OnAnalogChange.Add( new InputChangeHandlerWrapper( DISPLAYPRIORITY_OnChange_13, false ) );
        SHARESWITCHMODE.OnAnalogChange.Add( new InputChangeHandlerWrapper( SHARESWITCHMODE_OnChange_14, false ) );
        SHAREPRIORITY.OnAnalogChange.Add( new InputChangeHandlerWrapper( SHAREPRIORITY_OnChange_15, false ) );
        LAPTOPSWITCHMODE.OnAnalogChange.Add( new InputChangeHandlerWrapper( LAPTOPSWITCHMODE_OnChange_16, false ) );
        LAPTOPPRIORITY.OnAnalogChange.Add( new InputChangeHandlerWrapper( LAPTOPPRIORITY_OnChange_17, false ) );
        // POLL and the other command buttons react only to rising edges (OnDigitalPush), so
        // holding a button high sends one command.
        POLL.OnDigitalPush.Add( new InputChangeHandlerWrapper( POLL_OnPush_18, false ) );
        REBOOT.OnDigitalPush.Add( new InputChangeHandlerWrapper( REBOOT_OnPush_19, false ) );
        FACTORYDEFAULT.OnDigitalPush.Add( new InputChangeHandlerWrapper( FACTORYDEFAULT_OnPush_20, false ) );
        VERSION.OnDigitalPush.Add( new InputChangeHandlerWrapper( VERSION_OnPush_21, false ) );
        STATUS.OnDigitalPush.Add( new InputChangeHandlerWrapper( STATUS_OnPush_22, false ) );
        HOST_BUTTON.OnDigitalPush.Add( new InputChangeHandlerWrapper( HOST_BUTTON_OnPush_23, false ) );
        // MODULE_ENABLE is bound to OnDigitalChange, so its handler runs on both the rising and
        // falling edge.
        MODULE_ENABLE.OnDigitalChange.Add( new InputChangeHandlerWrapper( MODULE_ENABLE_OnChange_24, false ) );
        DISPLAYCECPOWERON.OnDigitalPush.Add( new InputChangeHandlerWrapper( DISPLAYCECPOWERON_OnPush_25, false ) );
        DISPLAYCECPOWEROFF.OnDigitalPush.Add( new InputChangeHandlerWrapper( DISPLAYCECPOWEROFF_OnPush_26, false ) );
        CECPASSTHOUGH.OnDigitalPush.Add( new InputChangeHandlerWrapper( CECPASSTHOUGH_OnPush_27, false ) );
        AUTOHDMICECPOWER.OnDigitalPush.Add( new InputChangeHandlerWrapper( AUTOHDMICECPOWER_OnPush_28, false ) );
        USBDEVICEPOWER_ROOMPC.OnAnalogChange.Add( new InputChangeHandlerWrapper( USBDEVICEPOWER_ROOMPC_OnChange_29, false ) );
        USBDEVICEPOWER_LUSBC.OnAnalogChange.Add( new InputChangeHandlerWrapper( USBDEVICEPOWER_LUSBC_OnChange_30, false ) );
        USBDEVICEPOWER_LHDMI.OnAnalogChange.Add( new InputChangeHandlerWrapper( USBDEVICEPOWER_LHDMI_OnChange_31, false ) );
        USBDEVICEPOWER_NOHOST.OnAnalogChange.Add( new InputChangeHandlerWrapper( USBDEVICEPOWER_NOHOST_OnChange_32, false ) );
        DISPLAYSCALER.OnDigitalPush.Add( new InputChangeHandlerWrapper( DISPLAYSCALER_OnPush_33, false ) );
        SHARESCALER.OnDigitalPush.Add( new InputChangeHandlerWrapper( SHARESCALER_OnPush_34, false ) );
        LAPTOPSCALER.OnDigitalPush.Add( new InputChangeHandlerWrapper( LAPTOPSCALER_OnPush_35, false ) );
        
        // The NVRAM structure declares no fields. It is still created, filled and assigned to the
        // base NVRAM property.
        _SplusNVRAM.PopulateCustomAttributeList( true );
        
        NVRAM = _SplusNVRAM;
        
    }
    
    /// <summary>
    /// No extra setup is done at this stage; all initialisation happens in LogosSplusInitialize.
    /// </summary>
    public override void LogosSimplSharpInitialize()
    {
        
        
    }
    
    /// <summary>
    /// Passes the instance name, reference ID and string encoding to the base class. Signals and
    /// buffers are created later in LogosSplusInitialize.
    /// </summary>
    public UserModuleClass_SOLRENIX ( string InstanceName, string ReferenceID, CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) 
    {
    }
    /// <summary>
    /// Returns 1 for a null reference and 0 otherwise, giving an integer result instead of a bool.
    /// </summary>
    public int IsNull( object obj ) 
    {
        return (obj == null) ? 1 : 0; 
    }
    
    /// <summary>
    /// Empty NVRAM structure; its attribute arguments are passed through to the runtime as written.
    /// </summary>
    [SplusStructAttribute(-1, true, false)]
    public class SplusNVRAM : SplusStructureBase
    {
    
        public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
        
    }
    
    /// <summary>
    /// Event wrapper whose Reset, Set and Wait return 1 or 0 instead of bool. Wait takes a timeout
    /// in milliseconds.
    /// </summary>
    public class __CEvent__ : CEvent
    {
        public __CEvent__() : base() {}
        public void Close() { base.Close(); }
        
        /// <summary>
        /// Each member forwards to the base call and maps true to 1 and false to 0.
        /// </summary>
        public int Reset() { return base.Reset() ? 1 : 0; }
        public int Set() { return base.Set() ? 1 : 0; }
        public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; } 
    }
    
    /// <summary>
    /// Mutex wrapper; WaitForMutex returns 1 or 0 in place of the base bool result, and the other
    /// members forward unchanged.
    /// </summary>
    public class __CMutex__ : CMutex
    {
        public __CMutex__() : base() {}
        public void Close() { base.Close(); }
        
        public void ReleaseMutex() { base.ReleaseMutex(); }
        public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }         
    }
}
}
