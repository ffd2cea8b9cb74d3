/* Code shared by components. */
int Util_Add(int a, int b) { return a + b; }
