/// <summary>
/// An emotion row: its numeric id and its text.
/// </summary>
public class Data_Emotion_Define {
    public int _emotionID;
    public string _emotionString;
}
