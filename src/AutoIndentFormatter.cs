using System;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Utility;

public sealed class AutoIndentFormatter : ITextFormatter
{
    public void Format(TextSnapshotRange textSnapshotRange)
    {
        var snapshot = textSnapshotRange.Snapshot;
        if (snapshot == null)
            return;

        ITextSnapshotReader reader = snapshot.GetReader(textSnapshotRange.StartOffset);
        reader.Options.PrimaryScanDirection = TextScanDirection.Forward;
        reader.Options.InitialTokenLoadBufferLength = Math.Min(100000, textSnapshotRange.Length);
        reader.Options.DefaultTokenLoadBufferLength = reader.Options.InitialTokenLoadBufferLength;

        ICodeDocument document = snapshot.Document as ICodeDocument;
        if (document == null)
            return;

        int indentSize = document.TabSize;

        TextChangeOptions options = new TextChangeOptions { OffsetDelta = TextChangeOffsetDelta.SequentialOnly, RetainSelection = true };
        ITextChange textChange = document.CreateTextChange(TextChangeTypes.AutoFormat, options);

        int previousToken = -1, indentLevel = 0;
        bool StatementIsSelectOrCase = false, CaseOrDefaultDetected = false, SwitchOpenDetected = false, StatementIsSwitch = false;

        while (reader.Token != null && reader.Offset < textSnapshotRange.EndOffset)
        {
            if (reader.Token.Id == 1)
            {
                textChange.DeleteText(reader.Token.TextRange);
            }
            else
            {
                string indentBuilder = string.Empty;

                switch (previousToken)
                {
                    case 3:
                    case 30:
                    case 44:
                    case 45:

                        if (reader.Token.Id != 43 && reader.Token.Id != 3 && reader.Token.Id != 5 &&
                            reader.Token.Id != 4 && reader.Token.Id != 2 && reader.Token.Id != 42 && reader.Token.Id != 41)
                            indentBuilder += " ";

                        break;

                    case 42:

                        if ((StatementIsSwitch && reader.Token.Id == 30) || SwitchOpenDetected)
                            indentBuilder += "\n" + StringHelper.GetIndentText(document.AutoConvertTabsToSpaces, indentSize, indentLevel * indentSize);
                        else
                            indentBuilder += " ";

                        break;

                    case 6:
                    case 7:
                    case 10:
                    case 11:
                    case 15:
                    case 16:
                    case 17:
                    case 18:
                    case 19:
                    case 20:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 31:
                    case 32:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 37:
                    case 38:
                    case 39:

                        indentBuilder += " ";

                        break;

                    case 40:
                        {
                            SwitchOpenDetected = false;
                            StatementIsSwitch = false;
                            indentLevel--;
                            indentBuilder += "\n" + StringHelper.GetIndentText(document.AutoConvertTabsToSpaces, indentSize, indentLevel * indentSize);
                        }
                        break;

                    case 41:
                    case 46:
                    case 49:

                        indentBuilder += "\n" + StringHelper.GetIndentText(document.AutoConvertTabsToSpaces, indentSize, indentLevel * indentSize);

                        break;

                    case 14:

                        if (reader.Token.Id == 30)
                            indentBuilder += "\n" + StringHelper.GetIndentText(document.AutoConvertTabsToSpaces, indentSize, indentLevel * indentSize);

                        break;

                    case 8:
                    case 9:
                    case 12:
                    case 13:
                        {
                            indentLevel++;
                            indentBuilder += "\n" + StringHelper.GetIndentText(document.AutoConvertTabsToSpaces, indentSize, indentLevel * indentSize);
                        }
                        break;

                    case 43:
                        {
                            if (CaseOrDefaultDetected)
                            {
                                indentLevel++;
                                CaseOrDefaultDetected = false;
                            }

                            if (reader.Token.Id == 48 || reader.Token.Id == 13 || reader.Token.Id == 14)
                                indentBuilder = string.Empty;
                            else
                                indentBuilder = "\n";

                            indentBuilder += StringHelper.GetIndentText(document.AutoConvertTabsToSpaces, indentSize, indentLevel * indentSize);
                        }
                        break;
                }

                if (reader.Token.Id == 30 && reader.PeekToken()?.Id == 41)
                {
                    indentBuilder = "\n";
                    indentLevel = 0;
                    indentBuilder += StringHelper.GetIndentText(document.AutoConvertTabsToSpaces, indentSize, indentLevel * indentSize);
                }

                if (reader.Token.Id == 7 || reader.Token.Id == 8 || reader.Token.Id == 9 || reader.Token.Id == 10)
                {
                    if (reader.Token.Id == 8)
                    {
                        SwitchOpenDetected = true;
                    }
                    else if (reader.Token.Id == 9)
                    {
                        SwitchOpenDetected = false;
                        StatementIsSwitch = true;
                    }
                    else if (reader.Token.Id == 10)
                    {
                        SwitchOpenDetected = false;
                        StatementIsSwitch = false;
                        CaseOrDefaultDetected = true;
                    }

                    indentBuilder = "\n";
                    indentLevel = 0;
                    indentBuilder += StringHelper.GetIndentText(document.AutoConvertTabsToSpaces, indentSize, indentLevel * indentSize);
                }

                if (reader.Token.Id == 14 || reader.Token.Id == 13)
                {
                    indentBuilder = "\n";
                    indentLevel--;
                    indentBuilder += StringHelper.GetIndentText(document.AutoConvertTabsToSpaces, indentSize, indentLevel * indentSize);
                }

                textChange.InsertText(reader.Token.StartOffset, indentBuilder);

                previousToken = reader.Token.Id;
            }

            reader.GoToNextToken();
        }

        if (snapshot.SnapshotRange.StartOffset == textSnapshotRange.StartOffset)
            if (snapshot.SnapshotRange.EndOffset == textSnapshotRange.EndOffset)
                textChange.InsertText(textSnapshotRange.EndOffset, "\n");

        textChange.Apply();
    }
    public bool GetAutoIndent()
    {
        return autoIndent;
    }
    public void SetAutoIndent(bool e)
    {
        autoIndent = e;
    }

    private bool autoIndent;
}
