/* Model types. */
typedef double Model_Real;
