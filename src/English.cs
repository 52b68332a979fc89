/*
 * Supplies English interface text by position: a private array holds every message in a fixed
 * order, and GetMessage returns the entry at the index it is given. The index alone ties a caller
 * to a message, so the array order works as a contract. Inserting, removing or reordering an entry
 * shifts every later index and changes what each later number returns. Each instance builds its
 * own copy of the array through the field initializer when constructed. The class keeps no other
 * state, so calls need no particular order.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using PowerButtonOverride;

namespace DL4m
{
    /// <summary>
    /// Holds only the message table and its lookup, with nothing that changes after construction,
    /// so repeated calls with the same index return the same string. Any number of instances may
    /// exist; each carries an identical, independent array.
    /// </summary>
    public class English
    {
        // Return the string for the given index
        public string GetMessage(Int32 Inx)
        {
            // Indexes the array directly with no range check, so an Inx below 0, or at or above
            // the array length, makes the runtime throw IndexOutOfRangeException instead of
            // returning a fallback. For example, GetMessage(1) returns "Exit", GetMessage(54)
            // returns the drag-pressure instruction ending in "Set Drag: to " with its trailing
            // space, and GetMessage(217) returns "Warning!". The string comes back exactly as
            // stored, including any embedded newline or escaped quote.
            return strMessage[Inx];
        }

        // List of strings in English
        private string[] strMessage =   {
            // Menu strings
            "Menu", // 0
            "Exit", // 1
            "Settings", // 2
            "Save", // 3
            "Cancel", // 4
            "Language", // 5
            "Setup...", // 6
            "Operator", // 7
            "<< Back", // 8
            "Next >>", // 9
            "Allow toggle to English", // 10
            "Change date and time", // 11
            "ID #:", // 12
            "Job #:", // 13
            "Joint #:", // 14
            "Machine", // 15
            "ID:", // 16
            "Model:", // 17
            "Piston Area:", // 18
            "Unlisted", // 19
            "Process", // 20
            "Fusion Type:", // 21
            "Specification:", // 22
            "Heater", // 23
            "Butt Fusion", // 24
            "Sidewall", // 25
            "Dual Containment", // 26
            "ASTM Standard F2620", // 27
            "Single High IP", // 28
            "Single Low IP", // 29
            "Dual Low IP", // 30
            "British Gas PE100/PE80", // 31
            "Profuse", // 32
            "British Water PE100/PE80", // 33
            "Pressure Units:", // 34
            "Temperature Units:", // 35
            "Material:", // 36
            "Size:", // 37
            "Wall Thickness:", // 38
            "Interfacial Pressures", // 39
            "Bead", // 40
            "Soak", // 41
            "Fuse", // 42
            "Cool", // 43
            "Pipe", // 44
            "Coming Soon...", // 45
            "This feature will be implemented in the near future.", // 46
            "Notes (Optional)", // 47
            "More characters can be appended after joint is made.", // 48
            "Number of characters left: ", // 49
            "Drag Pressure", // 50
            "Set Drag", // 51
            "to ", // 52
            "to Displayed", // 53
            "Follow proper procedure to measure drag pressure\nthen tap\n\"Set Drag: to ", // 54
            "\nfor default drag pressure\nor tap\n\"Set Drag: to Displayed.\"", // 55
            "Preparation", // 56
            "Bead:\nSoak:\nFuse:\nCool:", // 57
            "Tap \"Log > Start\" to begin logging, then close carriage to heat pipe.", // 58
            "Logging...", // 59
            "Elapsed ", // 60
            "Reset SW", // 61
            "Stop", // 62
            "Yes", // 63
            " data points", // 64
            "Log...", // 65
            "Start", // 66
            "Joint Report", // 67
            "Report", // 68
            "Software License", // 69
            "Enter the 20-character license key in groups of 5 characters below:", // 70
            "If you do not have the software license, please contact AlreTix and provide serial number: ", // 71
            "About", // 72
            "Copyright", // 73
            "Joint Reports", // 74
            "Open/Close:", // 75
            "Job", // 76
            "Joint", // 77
            "by", // 78
            "on", // 79
            "at", // 80
            "Date/Time: ", // 81
            "Joint No.: ", // 82
            "Job No.: ", // 83
            "Operator: ", // 84
            "Mach. ID: ", // 85
            "Model: ", // 86
            "Piston Area: ", // 87
            "Pipe: ", // 88
            "Page", // 89
            "Notes", // 90
            "Pressures", // 91
            " and Times", // 92
            "IFP", // 93
            "Recommended", // 94
            "Computer: ", // 95
            "Software: ", // 96
            "Firmware: ", // 97
            "Calibration: ", // 98
            "Front-end Plot", // 99
            "search range", // 100
            "Heater Removal Plot (Location Estimated)", // 101
            "Summary Plot", // 102
            "data points", // 103
            "Minutes", // 104
            "Seconds", // 105
            "Open...", // 106
            "End", // 107
            "Append Notes", // 108
            "Once appended, notes cannot be changed or deleted.", // 109
            "You can add", // 110,
            "characters", // 111
            "Are you sure you want to discard newly entered notes?", // 112
            "Please Confirm", // 113
            "and times", // 114
            "Use these data for next joint?", // 115
            "Next Joint", // 116
            "No", // 117
            "Fitting", // 118
            "Service Saddle", // 119
            "Tap Tee", // 120
            "Branch Saddle", // 121
            "H2O Tap Tee", // 122
            "Main", // 123
            "Outlet", // 124
            "Base", // 125
            "Round", // 126
            "Rectangle", // 127
            "Enter Forces from Fitting Label", // 128
            "Calculate Pressures", // 129
            "Fitting Base", // 130
            "Parameters", // 131
            "Rec. Forces from Fitting Label", // 132
            "OD", // 133
            "Base Hole Diameter", // 134
            "Base Length", // 135
            "Base Width", // 136
            "in.", // 137
            "Forces", // 138
            "No Data", // 139
            "Error", // 140
            "Calibrate", // 141
            "Comm. Error", // 142
            "Outer Pipe", // 143
            "Inner Pipe", // 144
            "Type", // 145
            "Invalid Cal Data", // 146
            "Not calibrated", // 147
            "Unknown Error", // 148
            "CRC Error", // 149
            "Ready To Log", // 150
            "Prepare machine for these calculated parameters.", // 151
            "Use up/down arrow keys to record Heater temperature measurement.", // 152
            "External Probe", // 153
            "Other", // 154
            "Range", // 155
            "Minimum", // 156
            "Use up/down arrow keys to select interfacial pressure", // 157
            "Interfacial Pressure", // 158
            "Incorrect Data Version", // 159
            "Miter", // 160
            "Pipe Area", // 161
            "Bead-up", // 162
            "Heat Soak", // 163
            "Min. Bead", // 164
            "Fuse/Cool", // 165
            "Select one of the following", // 166
            "Angle", // 167
            "For first wye joint", // 168
            "Multiple data points", // 169
            "A/D Offset: ", // 170
            "More...", // 171
            "Zero Pressure Offset", // 172
            "Are you sure you want to zero the pressure offset?", // 173
            "Disconnect hydraulic pressure source before proceeding.", // 174
            "Are you sure you want to adjust the pressure offset?", // 175
            "is outside of the allowable adjustment range (-30psi to 30psi)!", // 176
            "Delete All Reports...", // 177
            "Are you sure you want to delete all reports?", // 178
            "Delete all reports?", // 179
            "No Report Files!", // 180
            "You have too many joint reports!", // 181
            "Only the first 2000 reports will be shown.  Please download and backup your reports, then delete them from the DataLogger® computer.", // 182
            "Tools", // 183
            "Opening connection...", // 184
            "No SD card or external storage device found!", // 185
            "Unable to create external folder", // 186
            "Copying file ", // 187
            "Failed to copy file ", // 188
            "Files copied to ", // 189
            "File folder empty.", // 190
            "Source folder does not exist!", // 191
            "Loading information...", // 192
            "Update information error!", // 193
            "Internet connection timed out!", // 194
            "Internet connection failed!", // 195
            "Latest version installed. Update not required.", // 196
            "Invalid version number: 0", // 197
            "Connecting to Internet...", // 198
            "Opening file...", // 199
            "Downloading...", //200
            "File downloaded.", //201
            "Download Unsuccessful!", //202
            "Reset the computer?", //203
            "Please confirm", //204
            "Selections", //205
            "1) Update Software - make sure Internet connection is available via Wireless connection or Mobile Device Center (remember to click \"Connect without setting up your device\")", //206
            "Tap \"Selections > Update Software\" to automatically connect to the Internet, download the new software if any, follow the prompt on the screen to install the update.  Finally, tap \"Start > AlreTix DL4m\" to run the new software.", //207
            "2) Copy Report Files to external storage such as SD Card or USB drive.  Install an SD Card or attached a USB adapter with a thumb drive.", //208
            "Tap \"Selections > Copy Report Files\" to automatically copy files from computer memory to external storage device.", //209
            "3) Reset Computer - resets the computer in case WiFi or other component becomes non-responsive.", //210
            "Update Software", //211
            "Copy Report Files", //212
            "Reset Computer", //213
            "Help", //214
            "Software Update", //215
            "New software downloaded.\nWould you like to update now?", //216
            "Warning!", //217
            ""
        };
    }
}
