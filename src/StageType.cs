public enum StageType { Number, Alphabet }
