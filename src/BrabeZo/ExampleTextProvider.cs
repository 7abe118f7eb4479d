/*
 * Supplies a fixed VAP program with \n line ends as the language's example text. It brings
 * together a constant, an array, a subroutine, a GOSUB, an IF with ELSE and the closing label.
 */
using ActiproSoftware.Text.Analysis;

/// <summary>
/// Provides a short VAP program as the language's example text.
/// </summary>
internal sealed class ExampleTextProvider : IExampleTextProvider
{
    public string GetExampleText()
    {
        return "PROGRAM Example; /* fixed-time control with a detector call */\n"
            + "VAP_FREQUENCY 1;\n"
            + "CONST Cycle = 60, MinGreen = 10;\n"
            + "ARRAY Splits[2] = [20, 30];\n"
            + "SUBROUTINE Switch;\n"
            + "    Sg_red(1);\n"
            + "    Sg_green(2)\n"
            + ".\n"
            + "IF Occupancy(1) = 1 THEN\n"
            + "    GOSUB Switch\n"
            + "ELSE\n"
            + "    x := Splits[1] + MinGreen\n"
            + "END\n"
            + "PROG_ENDE: .\n";
    }
}
