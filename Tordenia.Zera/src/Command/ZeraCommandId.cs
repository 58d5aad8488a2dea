namespace Tordenia.Zera.Command
{
    /// <summary>
    /// Command codes sent to the bench; the enum name itself is the code text, so renaming a member
    /// changes what is sent.
    /// </summary>
    public enum ZeraCommandID
    {
        ACR,   // Abort Current Measurement 
        AMT,   // Set Measurement Mode
        APF,   // Set Power Factor
        ATI,   // Get Impulses Per KWH Test (Special Ack)
        AME,   // Get Drive Data (Special Ack)
        AHM,   // Get Harmonic Data (Ack with harmonic)
        ACI,   // Get Current Data (Ack with phase, freq)
        AAI,   // Get Average Current Data (Ack with phase, freq)
        AVI,   // Get Vector Current Data (Ack with phase, freq)
        AAU,   // Get Real-Time Uncertainty (Ack) 
        AML,   // Set Digital Status (Ack)
        AAV,   // Get Voltage Data (Ack with phase)
        AAW,   // Get Device Information (Ack)
        AST,   // Get System Status (Ack)
        /// <summary>
        /// Marked as not yet implemented on this side.
        /// </summary>
        ASC,   // Get Close Test Status (Special Ack) NYI
        
        AAM,   // Read Load Settings (Special Ack)
        AWR,   // Write Load Settings
        AOE,   // Get Meter Type

        AKS,   // Set Pulse Steering Freq
        AKL,   // Set Pulse Steering Phase
        AOC,   // Set Output (Ack)
        ARC,   // Set Output Constant (Ack)
        AGR,   // Special Ack
        AER,   // Set Phase Reference (Ack)
        AGD,   // Quadrant Voltage Control
        ASD,   // Quadrant Current Control
        AEP,   // Set Millipulse Energy Test Parameters
        AEB,   // Execute Energy Measurement
        AEE,   // Abort Energy Measurement
        AES,   // Get Energy Test Status
        ADP,   // Arm Direct Power Test
        ADC,   // Set Direct Power Calibration Constant
        ADS,   // Get State of Direct Power Test
        ADV,   // Get Direct Power Value
        AIB,   // Write Energy Reference Pulse
        AIE,   // Get Energy Test Data
        AIS,   // Get State of Energy Test
        AIA,   // Go Into Remote Reference mode
        AII,   // Leave Remote Reference Mode
        AIR,   // Execute Sequence with Reference Pulses
        ASP,   // Set DC Voltage Control Value
        ASS,   // DC Voltage Control (turn drive on)
        AGS,   // DC Current Control (turn drive on)
        AET,   // Get Information about next test
        AEV,   // Start Fast ¨Option Test
        ASR,   // Spare Pulse Output
        ASX,   // Energy Test with Extended Measurement Device
        SFR,   // Set Frequency
        SIP,   // Set Current Phase Angles
        SUP,   // Set Voltage Phase Angles
        SUI,   // Enable/Disable Voltage & Current Outputs
        SSM,   // Get status Message
        STS,   // Trigger Start of Energy Test
        SAW,   // Close Output Circuit and Check Condition
        SRE,   // Enables / Disables the the Reference 
        /// <summary>
        /// The four-letter S3 codes follow the same rule: the name is sent exactly as written.
        /// </summary>
        S3PS,  // Synchronize Drive Gating
        S3PA,  // Set Pulse Steering Frequency
        S3CM,  // Energy Test with extended Measurement Device
        S3SA,  // Set Pulse Steering Angle
        S3MA,  // Set Output
        SOW,   // Determine Combiner Output Waveform (and remember it)
        SOL    // Load Waveform
    }
}
