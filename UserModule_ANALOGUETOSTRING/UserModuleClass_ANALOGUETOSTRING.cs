/*
 * Turns an analog input value into one of 255 configured string parameters and drives that string
 * onto a single string output. LogosSplusInitialize creates the input, the output and the
 * parameter array, then registers the change handler. FunctionMain sets the remembered value MEM
 * to 999. Each analog change then runs INPUTVALUE_OnChange_0, which compares the new value with
 * MEM, picks the matching parameter and updates MEM, so the same value is not sent twice in a row.
 */
using System;
using Crestron.SimplSharp;
using Crestron.Logos.SplusLibrary;
using Crestron.Logos.SplusObjects;

namespace UserModule_ANALOGUETOSTRING
{
    public class UserModuleClass_ANALOGUETOSTRING : Crestron.Logos.SplusObjects.SplusObject
    {
        static CCriticalSection g_criticalSection = new CCriticalSection();
        
        private const uint INPUTVALUE__AnalogSerialInput__ = 0;
        private const uint STRINGEQUATE__AnalogSerialOutput__ = 0;
        private const uint STRINGVALUE__Parameter__ = 10;
        Crestron.Logos.SplusObjects.AnalogInput INPUTVALUE;
        Crestron.Logos.SplusObjects.StringOutput STRINGEQUATE;
        InOutArray<Crestron.Logos.SplusObjects.StringParameter> STRINGVALUE;
        /// <summary>
        /// Last analog value that was turned into output; FunctionMain sets it to 999, which no
        /// accepted value (below 255) can equal, so the first accepted change always produces
        /// output.
        /// </summary>
        ushort MEM = 0;
        SplusNVRAM _SplusNVRAM = null;
        object INPUTVALUE_OnChange_0(object __EventInfo__)
        {
            Crestron.Logos.SplusObjects.SignalEventArgs e = (Crestron.Logos.SplusObjects.SignalEventArgs)__EventInfo__;
            try
            {
                SplusExecutionContext __context__ = SplusThreadStartCode(e);
                
                __context__.SourceCodeLine = 25;
                // Both conditions must hold: a value equal to the last one sent is ignored, and so
                // is any value of 255 or more, leaving 0 through 254 to map onto the 255
                // parameters.
                if ( Functions.TestForTrue  ( Functions.BoolToInt ( MEM != INPUTVALUE  .UshortValue && INPUTVALUE  .UshortValue < 255 )))  { 
                    __context__.SourceCodeLine = 27;
                    // The parameter array is filled from index 1, so the input is shifted by one:
                    // value 0 sends STRINGVALUE[1] and value 254 sends STRINGVALUE[255].
                    STRINGEQUATE  .UpdateValue ( STRINGVALUE [ ( INPUTVALUE  .UshortValue + 1 )]  ) ; 
                    __context__.SourceCodeLine = 28;
                    // MEM is updated only inside the accepted branch, so a rejected value such as
                    // 300 leaves the previous value in place and a later return to that previous
                    // value is still skipped.
                    MEM = (ushort) ( INPUTVALUE.UshortValue ) ; 
                    } 
                
                
            }
            catch(Exception f)
            {
                ObjectCatchHandler(f);
            }
            finally
            {
                ObjectFinallyHandler(e);
            }
            return this;
            
        }
        
        
        
        public override object FunctionMain (  object __obj__ ) 
            { 
            try
            {
                SplusExecutionContext __context__ = SplusFunctionMainStartCode();
                
                __context__.SourceCodeLine = 34;
                // Sentinel outside the 0 to 254 range that the change handler accepts.
                MEM = (ushort) ( 999 ) ; 
                
                
            }
            catch(Exception e)
            {
                ObjectCatchHandler(e);
            }
            finally
            {
                ObjectFinallyHandler();
                }
                return __obj__;
            }
            
        public override void LogosSplusInitialize()
        {
            _SplusNVRAM = new SplusNVRAM( this );
            
            INPUTVALUE = new Crestron.Logos.SplusObjects.AnalogInput(INPUTVALUE__AnalogSerialInput__, this);
            m_AnalogInputList.Add(INPUTVALUE__AnalogSerialInput__, INPUTVALUE);
            
            STRINGEQUATE = new Crestron.Logos.SplusObjects.StringOutput(STRINGEQUATE__AnalogSerialOutput__, this);
            m_StringOutputList.Add(STRINGEQUATE__AnalogSerialOutput__, STRINGEQUATE);
            
            // Slots 1 through 255 are filled below; parameter i+1 gets id 10+i, so STRINGVALUE[1]
            // has id 10 and STRINGVALUE[255] has id 264.
            STRINGVALUE = new InOutArray<StringParameter>( 255, this );
            for( uint i = 0; i < 255; i++ )
            {
                STRINGVALUE[i+1] = new Crestron.Logos.SplusObjects.StringParameter( STRINGVALUE__Parameter__ + i, STRINGVALUE__Parameter__, this );
                m_ParameterList.Add( STRINGVALUE__Parameter__ + i, STRINGVALUE[i+1] );
            }
            
            
            // Without this registration analog changes never reach the conversion logic.
            INPUTVALUE.OnAnalogChange.Add(new Crestron.Logos.SplusObjects.InputChangeHandlerWrapper(INPUTVALUE_OnChange_0, false));
            
            _SplusNVRAM.PopulateCustomAttributeList( true );
            
            NVRAM = _SplusNVRAM;
            
        }
        
        public override void LogosSimplSharpInitialize()
        {
            
        }
        
        public UserModuleClass_ANALOGUETOSTRING ( string InstanceName, string ReferenceID, Crestron.Logos.SplusObjects.CrestronStringEncoding nEncodingType ) : base( InstanceName, ReferenceID, nEncodingType ) {}
        public int IsNull(object obj){ return (obj == null) ? 1 : 0; }
        
        [Crestron.Logos.SplusObjects.SplusStructAttribute(-1, true, false)]
        public class SplusNVRAM : SplusStructureBase
        {
        
            public SplusNVRAM( SplusObject __caller__ ) : base( __caller__ ) {}
            
            
        }
        
        
        #region Event Classes
        			
			
		/// <summary>
		/// SplusGenericEvent CEvent class.
		/// </summary>
		public class __CEvent__ : CEvent 
		{
			public __CEvent__() {}
			public void Close() { base.Close(); }
			/// <summary>
			/// These wrappers turn the base class's boolean results into 1 or 0 integers.
			/// </summary>
			public int Reset() { return base.Reset() ? 1 : 0; }		
			public int Set() { return base.Set() ? 1 : 0; }
			public int Wait( int timeOutInMs ) { return base.Wait( timeOutInMs ) ? 1 : 0; }
		};
		
		/// <summary>
		/// SplusGenericEvent CMutex class.
		/// </summary>
		public class __CMutex__ : CMutex
		{
			public __CMutex__() {}
			public void Close() { base.Close(); }
			public void ReleaseMutex() { base.ReleaseMutex(); }
			public int WaitForMutex() { return base.WaitForMutex() ? 1 : 0; }
		};
		#endregion
    }
}
