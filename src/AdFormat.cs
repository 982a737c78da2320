/// <summary>
/// Members use default int values 0, 1, 2, so reordering changes stored values.
/// </summary>
public enum AdFormat {
  /// <summary>
  /// A text only ad.
  /// </summary>
  Text,
  /// <summary>
  /// An image only ad.
  /// </summary>
  Image,
  /// <summary>
  /// An ad with both image and text.
  /// </summary>
  TextAndImage
}
