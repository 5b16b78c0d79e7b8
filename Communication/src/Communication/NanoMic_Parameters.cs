/*
 * Defines two numbered code sets: parameter identifiers and operating modes. Both count up by one
 * in declaration order, so inserting or reordering members shifts every later value.
 */
namespace Communication
{
    public enum NanoMic_Parameters
    {
        /// <summary>
        /// Starts at 1, so reference_AqB_dilution is 2 and the last member, vRef_measurement, is
        /// 29.
        /// </summary>
        SSITimeInterval = 1,
        reference_AqB_dilution,
        ssi_clock_frequency,
        uut_power_internal_external,
        nano_mic_mode,
        uut_power_on_off,
        reference_AqB_position,
        ssi_num_of_bits,
        uut_detection_ssi_AqB,
        uut_overcurrent,
        uut_power_measurement,
        uut_current_measurement,
        external_power_measurement,
        temp_sensor_air,
        temp_sensor_board,
        temp_sensor_fault_flags,
        reference_AqB_direction,
        UUT_AqB_direction,
        Reference_AqB_resolution,
        UUT_AqB_resolution,
        FW_version,
        FW_revision,
        HW_revision,
        plus_15_current_measurement,
        minus_15_current_measurement,
        plus_15_voltage_measurement,
        minus_15_voltage_measurement,
        Encoder_ncp_parity,
        vRef_measurement
    }

    public enum NanoMic_nano_mic_modes
    {
        /// <summary>
        /// NCP takes the default 0, and the following members count up to sniffer_mode at 7.
        /// </summary>
        NCP,
        reference_trigger_Ssi,
        reference_trigger_AqB,
        time_trigger_Ssi,
        time_trigger_AqB,
        external_trigger_Ssi,
        external_trigger_AqB,
        sniffer_mode,
        /// <summary>
        /// Set explicitly, so no mode has the value 8 or 9.
        /// </summary>
        sync_Ssi = 10
    }

}
