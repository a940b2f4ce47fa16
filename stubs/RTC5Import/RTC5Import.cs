// Stand-in for RTC5Import (the wrapper of a scanner card's driver DLL; a device, not rebuilt): plain.
// One card, which loads its correction and program files, takes every list command and has executed a
// list as soon as it is started, so a list is always free to load. Its serial number, versions and
// table parameters read 0.
namespace RTC5Import
{
    public static class RTC5Wrap
    {
        public static uint init_rtc5_dll() { return 0; }
        public static void free_rtc5_dll() { }
        public static void set_rtc4_mode() { }
        public static uint select_rtc(uint cardNo) { return cardNo; }
        public static uint load_correction_file(string name, uint no, uint dimension) { return 0; }
        public static void select_cor_table(uint headA, uint headB) { }
        public static void reset_error(uint code) { }
        public static uint load_program_file(string path) { return 0; }
        public static void config_list(uint mem1, uint mem2) { }
        public static uint get_serial_number() { return 0; }
        public static uint get_dll_version() { return 0; }
        public static uint get_hex_version() { return 0; }
        public static uint get_rtc_version() { return 0; }
        public static double get_table_para(uint tableNo, uint paraNo) { return 0; }
        public static uint load_list(uint listNo, uint pos) { return listNo; }
        public static void stop_execution() { }
        public static void set_laser_mode(uint mode) { }
        public static void set_laser_control(uint ctrl) { }
        public static void set_standby(uint halfPeriod, uint pulseLength) { }
        public static void set_start_list(uint listNo) { }
        public static void set_laser_pulses(uint halfPeriod, uint pulseLength) { }
        public static void set_scanner_delays(uint jump, uint mark, uint polygon) { }
        public static void set_laser_delays(int laserOn, uint laserOff) { }
        public static void set_jump_speed(double speed) { }
        public static void set_mark_speed(double speed) { }
        public static void write_8bit_port(uint value) { }
        public static void write_da_x(uint x, uint value) { }
        public static void set_end_of_list() { }
        public static void execute_list(uint listNo) { }
        public static void jump_abs(int x, int y) { }
        public static void mark_abs(int x, int y) { }
    }
}
